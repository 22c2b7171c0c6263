/*
 * Drives the zombie-mode score screen: Start finds ScoreController, Update calls its
 * ScoreSortZombie.restart once while weee is 0, and OnGUI lists score1 to score5 with buttons to
 * clear the saved scores, load level GoTo, or load level 1. Clearing resets weee to 0 so restart
 * runs on the next frame.
 */
using UnityEngine;
using System;

[Serializable] 
public class ResetZombie : MonoBehaviour
{
/* used to place the text and buttons to the user's preference  */
 public int GoTo;
 public Vector2 textPos;
 public Vector2 buttonPos1;
 public Vector2 buttonPos2;
 public Vector2 buttonPos3;
 public int weee;
 public GameObject ScoreBoard;


 /// <summary>
 /// Fractions of screen size; the three buttons share one default position.
 /// </summary>
 public ResetZombie() {
  textPos = new Vector2(-0.2f,0.05f);
  buttonPos1 = new Vector2(0.35f,0.6f);
  buttonPos2 = new Vector2(0.35f,0.6f);
  buttonPos3 = new Vector2(0.35f,0.6f);
 }
public virtual void Start() {
 ScoreBoard = GameObject.Find("ScoreController");
}

 public virtual void Update() {
  if(weee == 0) {
  ScoreSortZombie score = (ScoreSortZombie)ScoreBoard.GetComponent(typeof(ScoreSortZombie));
  score.restart();
   weee = 1; 
  }
 }

 public virtual void OnGUI() {
  ScoreSortZombie score = (ScoreSortZombie)ScoreBoard.GetComponent(typeof(ScoreSortZombie));
  GUI.Label(new Rect(Screen.width * textPos.x,Screen.height * textPos.y,900,300),("1. " + score.score1 + "\n2. " + score.score2 + "\n3. " + score.score3 + "\n4. " + score.score4 + "\n5. " + score.score5));
  if(GUI.Button(new Rect(Screen.width * buttonPos1.x,Screen.height * buttonPos1.y,200,50),"Clear data")){
   // Only the Zombie-suffixed keys are deleted, leaving the keys that Reset and ResetScore delete
   // untouched.
   PlayerPrefs.DeleteKey("Score1Zombie");
   PlayerPrefs.DeleteKey("Score2Zombie");
   PlayerPrefs.DeleteKey("Score3Zombie");
   PlayerPrefs.DeleteKey("Score4Zombie");
   PlayerPrefs.DeleteKey("Score5Zombie");
   weee = 0;
  }
  if(GUI.Button(new Rect(Screen.width * buttonPos2.x,Screen.height * buttonPos2.y,200,50),"Play Again?"))
  Application.LoadLevel(GoTo);
  if(GUI.Button(new Rect(Screen.width * buttonPos3.x,Screen.height * buttonPos3.y,200,50),"Main Menu"))
  Application.LoadLevel(1);
 }
}
