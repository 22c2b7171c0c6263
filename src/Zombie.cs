/*
 * Finds the Data object on wake; touching a Human turns it into a zombie through GotHit, and
 * touching a Player calls DIE on Data's PlayerControl, which ends the run on its next Update.
 */
using UnityEngine;
using System;

[Serializable] 
public class Zombie : MonoBehaviour
{ 
    public GameObject Controller;

    public virtual void Awake() {
    Controller = GameObject.Find("Data");
    }

    public virtual void Update() {
  }

  public virtual void OnTriggerEnter(Collider col) {
    if(col.GetComponent(typeof(Human)) != null) {
    Human h = (Human)col.GetComponent(typeof(Human));
    h.GotHit();
    }
    if(col.GetComponent(typeof(Player)) != null) {
    PlayerControl pc = (PlayerControl)Controller.GetComponent(typeof(PlayerControl));
    pc.DIE();
    }
  }
}
