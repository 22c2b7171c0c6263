/*
 * While J is held, spawns the projectile at this object's position and rotation at most once every
 * fireRate seconds, timed by nextFire.
 */
using UnityEngine;
using System;

[Serializable] 
public class fire : MonoBehaviour
{ 

   public GameObject projectile;
    public float fireRate = 0.5f;
    private float nextFire;
    public virtual void Update() {
if(Input.GetKey("j") && Time.time > nextFire){
        nextFire = Time.time + fireRate;
        Instantiate(projectile, transform.position, transform.rotation);
        }
 }
} 
