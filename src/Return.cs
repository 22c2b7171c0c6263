using UnityEngine;
using System;

[Serializable] 
public class Return : MonoBehaviour
{ 
 public int GoTo;  

 public virtual void Update() {
 // k replays scene GoTo and i loads scene 1, like the Main Menu buttons.
 if(Input.GetKeyDown("k"))
  Application.LoadLevel(GoTo);
  if(Input.GetKeyDown("i"))
  Application.LoadLevel(1);
 }
}
