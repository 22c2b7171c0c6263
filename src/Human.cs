/*
 * When hit, spawns the Zombie prefab at ThisSpot's position and rotation, then destroys this
 * human.
 */
using UnityEngine;
using System;

[Serializable] 
public class Human : MonoBehaviour
{ 
    public Transform ThisSpot;
    public GameObject Zombie;
    public virtual void Update() {
  }

  public virtual void GotHit() {
  Instantiate(Zombie,ThisSpot.position,ThisSpot.rotation);
  Destroy(gameObject);
 }
}
