/*
 * On trigger contact with a Player, calls its Munchies and destroys this snack; other colliders
 * are ignored.
 */
using UnityEngine;
using System;

[Serializable] 
public class Snacks : MonoBehaviour
{ 
  public virtual void Update() {
  }

  public virtual void OnTriggerEnter(Collider col) {
    if(col.GetComponent(typeof(Player)) != null) {
    Player p = (Player)col.GetComponent(typeof(Player));
    p.Munchies();
    Destroy(gameObject);
    }
  }
}
