/*
 * Counts elapsed time toward a DeathTime deadline that snacks extend; when time passes the
 * deadline or DIE is called, the elapsed time is stored on the Score object and level GoTo loads.
 */
using UnityEngine;
using System;

[Serializable] 
public class PlayerControl : MonoBehaviour
{ 
 
  public GameObject finalScore;  
  public int DeathTime;
  public int Ran;
  public double CurrentTime;
  public int Death;
  public int GoTo;
  public Vector2 textPos;

  public PlayerControl() {
  textPos = new Vector2(0.025f,0.025f);
  }
  public virtual void Awake() {
  finalScore = GameObject.Find("Score");
  }
  
  public virtual void Update() {
  CurrentTime = CurrentTime + Time.deltaTime;
  if(CurrentTime > DeathTime || Death == 1) {
  Score score = (Score)finalScore.GetComponent(typeof(Score));
  score.score = CurrentTime;  
  Application.LoadLevel(GoTo);
  }
  }

  public virtual void DontStarve() {
  // The int overload of Range excludes the max, so each snack adds 5 to 10 seconds.
  Ran = UnityEngine.Random.Range(5, 11);
  DeathTime = DeathTime + Ran;
  }

  public virtual void DIE() {
  Death = 1;
  }

  public virtual void OnGUI() {
  int SHOWTIMER = (int)(DeathTime - CurrentTime);
  GUI.Label(new Rect(Screen.width * textPos.x,Screen.height * textPos.y,900,300),("Time Left: " + SHOWTIMER));
  }
 
}
