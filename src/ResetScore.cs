/*
 * Pressing K deletes the five saved scores and sets weee on the referenced Reset to 0, so its next
 * Update calls restart again.
 */
using UnityEngine;
using System;

[Serializable] 
public class ResetScore : MonoBehaviour
{ 
    public GameObject reset;
    public virtual void Update() {
    if(Input.GetKeyDown("k")) {
   PlayerPrefs.DeleteKey("Score1");
   PlayerPrefs.DeleteKey("Score2");
   PlayerPrefs.DeleteKey("Score3");
   PlayerPrefs.DeleteKey("Score4");
   PlayerPrefs.DeleteKey("Score5");
   Reset rs = (Reset)reset.GetComponent(typeof(Reset));
   rs.weee = 0;
   }
  }
}
