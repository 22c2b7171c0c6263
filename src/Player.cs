/*
 * Munchies, called when a snack is touched, asks the Controller object to queue one more snack
 * spawn and extend the time limit.
 */
using UnityEngine;
using System;

[Serializable] 
public class Player : MonoBehaviour
{ 

  public GameObject Controller;
  public virtual void Update() {
  }

  public virtual void Munchies() {
     SnackControl Snack = (SnackControl)Controller.GetComponent(typeof(SnackControl));
      Snack.AddSnack();
      PlayerControl pc = (PlayerControl)Controller.GetComponent(typeof(PlayerControl));  
      pc.DontStarve(); 
  }
 
}
