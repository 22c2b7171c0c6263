/*
 * Unity components for two arcade rounds, their high-score tables and some input-driven movement
 * helpers. In the ball round, GameDataBall queues balls on a timer and hands them one per frame to
 * six Loaders. Each Loader passes its balls at random to one of two Launchers, which instantiate
 * projectiles at a fixed rate. Ball projectiles hitting a CharacterBall lower the shared
 * HitPoints. In the GameData round, a queue of spawns grows over time and on every hit through
 * Character. When HitPoints reach zero, the round writes its result into the persistent object
 * named "Score" and loads another level; there a ScoreSort variant reads that value once, zeroes
 * it and merges it into a five-slot PlayerPrefs table.
 */
using UnityEngine;
using System;


/// <summary>
/// Projectile for the ball round: touching a collider that carries CharacterBall reports a hit and
/// removes the projectile; other colliders are ignored.
/// </summary>
[Serializable]
public class Ball : MonoBehaviour
{
    /// <summary>
    /// Holds the value returned by the last GotHit call.
    /// </summary>
    public Int32 HitResult;

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(Collider col)
    {
        if (col.GetComponent(typeof(CharacterBall)) != null)
        {
            CharacterBall cb = (CharacterBall)(col.GetComponent(typeof(CharacterBall)));
            HitResult = cb.GotHit();
            // The shown GotHit always returns 1, so every hit on a CharacterBall destroys this
            // ball.
            if (HitResult == 1)
            {
                Destroy(this.gameObject);
            }
        }
    }
}


/// <summary>
/// Component with empty Start and Update; it has no behaviour of its own.
/// </summary>
[Serializable]
public class BallScore : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }
}


/// <summary>
/// Hit target for Ball projectiles, forwarding each hit to the GameDataBall on Data.
/// </summary>
[Serializable]
public class CharacterBall : MonoBehaviour
{
    /// <summary>
    /// Must reference an object with a GameDataBall; otherwise GetComponent yields null and GotHit
    /// throws on the decrement.
    /// </summary>
    public GameObject Data;

    public virtual void Update()
    {
    }

    public virtual Int32 GotHit()
    {
        GameDataBall gdb = (GameDataBall)(Data.GetComponent(typeof(GameDataBall)));
        // This is the counter GameDataBall.Update checks every frame to end the round at zero or
        // below.
        --gdb.HitPoints;
        return 1;
    }
}


/// <summary>
/// Drives the ball round as a loop: wait until every launcher is empty, queue balls on a timer,
/// release the queue when "f" is pressed, then wait again.
/// </summary>
[Serializable]
public class GameDataBall : MonoBehaviour
{
    public GameObject finalScore;

    /// <summary>
    /// Final score: the sum of balls from completed volleys only, because ThisShoot is folded in
    /// when the queue empties.
    /// </summary>
    public Int32 FiredBalls;

    /// <summary>
    /// Balls handed out in the current volley, moved into FiredBalls and zeroed when Balls reaches
    /// 0.
    /// </summary>
    public Int32 ThisShoot;

    /// <summary>
    /// Queue of balls not yet given to a Loader; drained by one per frame while LOAD is 1.
    /// </summary>
    public Int32 Balls;

    /// <summary>
    /// Batch size added per timer tick; grows by one after each emptied volley, so volleys go 3, 4,
    /// 5 and so on.
    /// </summary>
    public Int32 Loading = 3;

    public Int32 HitPoints = 5;

    public Transform Holder1;

    public Transform Holder2;

    public Transform Holder3;

    public Transform Holder4;

    public Transform Holder5;

    public Transform Holder6;

    /// <summary>
    /// Seconds between timer ticks, cut by 0.1 after each volley, for example 2.0, then 1.9, then
    /// 1.8.
    /// </summary>
    public Double NextSpawn;

    public Double SpawnTime;

    public Double CurrentTime;

    public Int32 GoTo;

    /// <summary>
    /// Release flag set by holding "f" and cleared when the queue empties; pressing "f" with an
    /// empty queue leaves it armed, so the next batch goes out at once.
    /// </summary>
    public Int32 LOAD;

    /// <summary>
    /// 1 when every Loader reports Loaded == 0, which means no launcher still holds balls.
    /// </summary>
    public Int32 Ready;

    /// <summary>
    /// Allows the timer to add balls; set through Ready and cleared on every frame a ball is handed
    /// out.
    /// </summary>
    public Int32 FIRE;

    public Int32 Load;

    /// <summary>
    /// One-frame flag that folds ThisShoot into FiredBalls.
    /// </summary>
    public Int32 SetScore;

    /// <summary>
    /// Label position as fractions of the screen width and height.
    /// </summary>
    public Vector2 textPos = new Vector2(0.025f, 0.025f);

    public virtual void Awake()
    {
        // Runs on each load of this scene, so the persistent object named "Score" must already
        // exist.
        this.finalScore = GameObject.Find("Score");
    }

    public virtual void Update()
    {
        // Each Holder must carry a Loader, or the later reads of Balls and Loaded throw.
        Loader loader = ((Loader)(this.Holder1.GetComponent(typeof(Loader))));
        Loader loader2 = ((Loader)(this.Holder2.GetComponent(typeof(Loader))));
        Loader loader3 = ((Loader)(this.Holder3.GetComponent(typeof(Loader))));
        Loader loader4 = ((Loader)(this.Holder4.GetComponent(typeof(Loader))));
        Loader loader5 = ((Loader)(this.Holder5.GetComponent(typeof(Loader))));
        Loader loader6 = ((Loader)(this.Holder6.GetComponent(typeof(Loader))));
        if (Balls > 0 && LOAD == 1)
        {
            // The integer Range excludes its upper bound, giving 1 to 6, so each of the six
            // Loaders is equally likely.
            int rng = UnityEngine.Random.Range(1, 7);
            if (rng == 1)
            {
                loader.Balls++;
            }
            if (rng == 2)
            {
                loader2.Balls++;
            }
            if (rng == 3)
            {
                loader3.Balls++;
            }
            if (rng == 4)
            {
                loader4.Balls++;
            }
            if (rng == 5)
            {
                loader5.Balls++;
            }
            if (rng == 6)
            {
                loader6.Balls++;
            }
            --Balls;
            ++ThisShoot;
            // Closing a volley. Example: with Loading 3 and 3 queued balls, three frames hand out
            // one ball each, leaving ThisShoot 3; on the third frame Loading becomes 4 and
            // SetScore is raised.
            if (Balls == 0)
            {
                LOAD = 0;
                ++Loading;
                NextSpawn -= 0.1f;
                SetScore = 1;
            }
            // While balls are being handed out, no new batches are queued.
            FIRE = 0;
        }
        CurrentTime += Time.deltaTime;
        if (FIRE == 1)
        {
            // At most one batch is added per frame; if several intervals have passed, later frames
            // catch up because SpawnTime only moves forward by NextSpawn.
            if (CurrentTime >= SpawnTime)
            {
                Balls += Loading;
                SpawnTime += NextSpawn;
            }
        }
        else
        {
            // While paused, the timer keeps pace with the clock, so time spent waiting is not
            // banked. The first frame after FIRE returns to 1 adds a batch immediately.
            SpawnTime = CurrentTime;
        }
        if (SetScore == 1)
        {
            // In the closing example, FiredBalls rises by 3 and ThisShoot returns to 0 in the same
            // frame the volley ended.
            FiredBalls += ThisShoot;
            SetScore = 0;
            ThisShoot = 0;
        }
        // Loaded counts only balls already handed to launchers, not balls still in a Loader's own
        // queue.
        Load = (loader.Loaded) + (loader2.Loaded) + (loader3.Loaded) + (loader4.Loaded) + (loader5.Loaded) + (loader6.Loaded);
        if (Load == 0)
        {
            Ready = 1;
        }
        else
        {
            Ready = 0;
        }
        // Ready only ever raises FIRE; lowering FIRE happens only when a ball is handed out.
        if (Ready == 1)
        {
            FIRE = 1;
        }
        if (HitPoints <= 0)
        {
            Score score = ((Score)(finalScore.GetComponent(typeof(Score))));
            // Balls from an unfinished volley are not counted.
            score.score = FiredBalls;
            Application.LoadLevel(GoTo);
        }
        // GetKey is true on every frame the key is held.
        if (Input.GetKey("f"))
        {
            LOAD = 1;
        }
    }

    public virtual void OnGUI()
    {
        // Shows the queued count, not balls already in the launchers.
        GUI.Label(new Rect((Screen.width * textPos.x), (Screen.height * textPos.y), 900, 300), ("Loaded: " + Balls + "\nHitpoints left: " + HitPoints));
    }
}


/// <summary>
/// Simpler variant of the ball round with no key press and no waiting for empty launchers. Each
/// tick adds Loading balls and then grows it, giving 3, 4, 5 and so on. Balls are handed out one
/// per frame whenever any are queued. Reaching zero HitPoints loads GoTo without writing a score.
/// </summary>
[Serializable]
public class GameDataBall2 : MonoBehaviour
{
    public Int32 Balls;

    public Int32 Loading = 3;

    public Int32 HitPoints = 5;

    public Transform Holder1;

    public Transform Holder2;

    public Transform Holder3;

    public Transform Holder4;

    public Transform Holder5;

    public Transform Holder6;

    public Double NextSpawn;

    public Double SpawnTime;

    public Double CurrentTime;

    public Int32 GoTo;

    public virtual void Awake()
    {
    }

    public virtual void Update()
    {
        Loader loader = ((Loader)(this.Holder1.GetComponent(typeof(Loader))));
        Loader loader2 = ((Loader)(this.Holder2.GetComponent(typeof(Loader))));
        Loader loader3 = ((Loader)(this.Holder3.GetComponent(typeof(Loader))));
        Loader loader4 = ((Loader)(this.Holder4.GetComponent(typeof(Loader))));
        Loader loader5 = ((Loader)(this.Holder5.GetComponent(typeof(Loader))));
        Loader loader6 = ((Loader)(this.Holder6.GetComponent(typeof(Loader))));
        if (Balls > 0)
        {
            int rng = UnityEngine.Random.Range(1, 7);
            if (rng == 1)
            {
                loader.Balls++;
            }
            if (rng == 2)
            {
                loader2.Balls++;
            }
            if (rng == 3)
            {
                loader3.Balls++;
            }
            if (rng == 4)
            {
                loader4.Balls++;
            }
            if (rng == 5)
            {
                loader5.Balls++;
            }
            if (rng == 6)
            {
                loader6.Balls++;
            }
            --Balls;
        }
        CurrentTime += Time.deltaTime;
        // SpawnTime is never re-synced here, so ticks follow a fixed schedule of NextSpawn
        // seconds; with its field values left at 0, the first tick fires on the first frame.
        if (CurrentTime >= SpawnTime)
        {
            Balls += Loading;
            ++Loading;
            SpawnTime += NextSpawn;
        }
        if (HitPoints <= 0)
        {
            Application.LoadLevel(GoTo);
        }
    }
}


/// <summary>
/// Fires the projectile prefab from its own position and rotation, one shot per fireRate seconds,
/// until its Balls count runs out.
/// </summary>
[Serializable]
public class Launcher : MonoBehaviour
{
    public Int32 Balls;

    public GameObject projectile;

    /// <summary>
    /// Default for new components; a value serialized in the inspector replaces it.
    /// </summary>
    public Launcher()
    {
        this.fireRate = 0.5f;
    }

    public float fireRate;

    public virtual void Update()
    {
        if (Balls > 0)
        {
            // nextFire starts at 0, so the first shot goes out at once. Example with fireRate 0.5
            // and a shot at t=10: the next shot comes on the first frame after t=10.5, because the
            // test is strict.
            if (Time.time > nextFire)
            {
                nextFire = Time.time + fireRate;
                Instantiate(projectile, this.transform.position, this.transform.rotation);
                --Balls;
            }
        }
    }


    private float nextFire;
}


/// <summary>
/// Middle stage between GameDataBall and two Launchers. It forwards one ball per frame and reports
/// how many balls its launchers still hold.
/// </summary>
[Serializable]
public class Loader : MonoBehaviour
{
    public Int32 Balls;

    public Transform Attacker1;

    public Transform Attacker2;

    public Int32 Loaded;

    public virtual void Update()
    {
        Launcher launcher = ((Launcher)(Attacker1.GetComponent(typeof(Launcher))));
        Launcher launcher2 = ((Launcher)(Attacker2.GetComponent(typeof(Launcher))));
        if (Balls > 0)
        {
            // Range(1, 3) gives 1 or 2, so each launcher is chosen with equal chance.
            int rng = UnityEngine.Random.Range(1, 3);
            if (rng == 1)
            {
                launcher.Balls++;
            }
            if (rng == 2)
            {
                launcher2.Balls++;
            }
            --Balls;
        }
        // GameDataBall sums this value over all six Loaders to decide when launching is finished.
        Loaded = launcher.Balls + launcher2.Balls;
    }
}


/// <summary>
/// Moves the object by XMove and ZMove along its own axes on every frame; the step is per frame,
/// not per second.
/// </summary>
[Serializable]
public class MoveForward : MonoBehaviour
{
    public Double XMove;

    public Double ZMove;

    public virtual void Update()
    {
        this.transform.Translate((float)XMove, 0, (float)ZMove);
    }
}


/// <summary>
/// Game-over screen for the ball round. It triggers one score merge, shows the five-slot table and
/// offers clear, replay and menu buttons.
/// </summary>
[Serializable]
public class ResetBall : MonoBehaviour
{
    public Int32 GoTo;

    public Vector2 textPos;

    public Vector2 buttonPos1;

    public Vector2 buttonPos2;

    public Vector2 buttonPos3;

    public ResetBall()
    {
        this.textPos = new Vector2(-0.2f, 0.05f);
        this.buttonPos1 = new Vector2(0.35f, 0.6f);
        this.buttonPos2 = new Vector2(0.35f, 0.6f);
        this.buttonPos3 = new Vector2(0.35f, 0.6f);
    }

    /// <summary>
    /// 0 requests a merge on the next Update; it starts at 0, so the first frame after load merges
    /// the round's score.
    /// </summary>
    public Int32 weee;

    public GameObject ScoreBoard;

    public virtual void Start()
    {
        // Expects a persistent object named "ScoreController" that carries ScoreSortBall.
        this.ScoreBoard = GameObject.Find("ScoreController");
    }

    public virtual void Update()
    {
        if (weee == 0)
        {
            ScoreSortBall scoreSortBall = ((ScoreSortBall)(ScoreBoard.GetComponent(typeof(ScoreSortBall))));
            // restart makes ScoreSortBall run its read-merge-write sequence on its next Update.
            scoreSortBall.restart();
            weee = 1;
        }
    }

    public virtual void OnGUI()
    {
        ScoreSortBall scoreSortBall = ((ScoreSortBall)(ScoreBoard.GetComponent(typeof(ScoreSortBall))));
        GUI.Label(new Rect((Screen.width * textPos.x), (Screen.height * textPos.y), 900, 300), ("1. " + scoreSortBall.score1 + "\n2. " + scoreSortBall.score2 + "\n3. " + scoreSortBall.score3 + "\n4. " + scoreSortBall.score4 + "\n5. " + scoreSortBall.score5));
        if (GUI.Button(new Rect((Screen.width * buttonPos1.x), (Screen.height * buttonPos1.y), 200, 50), "Clear data"))
        {
            // After the keys are deleted, weee = 0 reruns the merge. It reads defaults of 0 and
            // merges the already-zeroed Score, which a strict comparison never inserts, so the
            // table is saved back as zeros.
            PlayerPrefs.DeleteKey("Score1Ball");
            PlayerPrefs.DeleteKey("Score2Ball");
            PlayerPrefs.DeleteKey("Score3Ball");
            PlayerPrefs.DeleteKey("Score4Ball");
            PlayerPrefs.DeleteKey("Score5Ball");
            weee = 0;
        }
        if (GUI.Button(new Rect((Screen.width * buttonPos2.x), (Screen.height * buttonPos2.y), 200, 50), "Play Again?"))
        {
            Application.LoadLevel(GoTo);
        }
        if (GUI.Button(new Rect((Screen.width * buttonPos3.x), (Screen.height * buttonPos3.y), 200, 50), "Main Menu"))
        {
            // Level index 1 is hard-coded, unlike GoTo, which comes from the inspector.
            Application.LoadLevel(1);
        }
    }
}


/// <summary>
/// Removes its object once des seconds (default 5) have accumulated from this component's own
/// updates.
/// </summary>
[Serializable]
public class SelfDestruct : MonoBehaviour
{
    public Double CurrentTime;

    public Double des;

    public SelfDestruct()
    {
        this.des = 5;
    }

    public virtual void Update()
    {
        this.CurrentTime += Time.deltaTime;
        if (this.CurrentTime > des)
        {
            Destroy(this.gameObject);
        }
    }
}


/// <summary>
/// Rotates the object by Speed degrees about Y on every frame.
/// </summary>
[Serializable]
public class SpinY : MonoBehaviour
{
    public Double Speed;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        this.transform.Rotate(0, (float)Speed, 0);
    }
}


/// <summary>
/// Moves left with "a" and right with "d" at speed units per second along local X.
/// </summary>
[Serializable]
public class MoveLR : MonoBehaviour
{
    public Int32 speed;

    public MoveLR()
    {
        this.speed = 1;
    }

    public float LeftLimit;

    public float RightLimit;

    public virtual void Update()
    {
        if (Input.GetKey("a"))
        {
            this.transform.Translate((-speed * Time.deltaTime), 0, 0);
        }
        if (Input.GetKey("d"))
        {
            this.transform.Translate((speed * Time.deltaTime), 0, 0);
        }
    }
}


/// <summary>
/// Moves up with "w" and down with "s" at speed units per second along local Y.
/// </summary>
[Serializable]
public class MoveUpDown : MonoBehaviour
{
    public Int32 speed;

    public MoveUpDown()
    {
        this.speed = 1;
    }

    public virtual void Update()
    {
        if (Input.GetKey("w"))
        {
            this.transform.Translate(0, (speed * Time.deltaTime), 0);
        }
        if (Input.GetKey("s"))
        {
            this.transform.Translate(0, (-speed * Time.deltaTime), 0);
        }
    }
}


/// <summary>
/// Carries one round's result across level loads: GameData and GameDataBall write it, and the
/// ScoreSort components read and zero it.
/// </summary>
[Serializable]
public class Score : MonoBehaviour
{
    public Double score;

    public virtual void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
    }

    public virtual void Update()
    {
    }
}


/// <summary>
/// Persistent top-five table stored under the keys Score1 to Score5. On the first Update after
/// creation or restart, it takes the value from Score and merges it in once.
/// </summary>
[Serializable]
public class ScoreSort : MonoBehaviour
{
    public float score1;

    public float score2;

    public float score3;

    public float score4;

    public float score5;

    public GameObject finalScore;

    public Double thisScore;
    private Int32 ran;
    private Double temp;

    public virtual void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
    }

    public virtual void Update()
    {
        // ran survives level loads along with this object, so later scenes do not merge again
        // until restart clears it.
        if (ran == 0)
        {
            finalScore = GameObject.Find("Score");
            Score score = ((Score)(finalScore.GetComponent(typeof(Score))));
            thisScore = score.score;
            // Zeroing first means a repeated merge adds 0, which never beats a stored score that
            // is zero or higher.
            score.score = 0;
            this.getScore();
            this.compareScore();
            this.writeScore();
            ran = 1;
        }
    }

    public virtual void getScore()
    {
        score1 = PlayerPrefs.GetFloat("Score1", 0);
        score2 = PlayerPrefs.GetFloat("Score2", 0);
        score3 = PlayerPrefs.GetFloat("Score3", 0);
        score4 = PlayerPrefs.GetFloat("Score4", 0);
        score5 = PlayerPrefs.GetFloat("Score5", 0);
    }

    /// <summary>
    /// Inserts by carrying the value down the slots: wherever it wins, it takes that slot and the
    /// displaced value continues. Example: 9,7,5,3,1 with 6 gives 9,7,6,5,3, and the final 1 is
    /// dropped. With a strict &gt; test, an equal score lands below the existing one, so 7 gives
    /// 9,7,7,5,3.
    /// </summary>
    public virtual void compareScore()
    {
        if (thisScore > score1)
        {
            temp = score1;
            score1 = (float)(thisScore);
            thisScore = temp;
        }
        if (thisScore > score2)
        {
            temp = score2;
            score2 = (float)(thisScore);
            thisScore = temp;
        }
        if (thisScore > score3)
        {
            temp = score3;
            score3 = (float)(thisScore);
            thisScore = temp;
        }
        if (thisScore > score4)
        {
            temp = score4;
            score4 = (float)(thisScore);
            thisScore = temp;
        }
        if (thisScore > score5)
        {
            temp = score5;
            score5 = (float)(thisScore);
            thisScore = temp;
        }
    }

    public virtual void writeScore()
    {
        PlayerPrefs.SetFloat("Score1", score1);
        PlayerPrefs.SetFloat("Score2", score2);
        PlayerPrefs.SetFloat("Score3", score3);
        PlayerPrefs.SetFloat("Score4", score4);
        PlayerPrefs.SetFloat("Score5", score5);
        PlayerPrefs.Save();
    }

    public virtual void restart()
    {
        ran = 0;
    }
}


/// <summary>
/// Same read-merge-write cycle as ScoreSort, using keys ending in "Ball"; ResetBall restarts it.
/// </summary>
[Serializable]
public class ScoreSortBall : MonoBehaviour
{
    public float score1;

    public float score2;

    public float score3;

    public float score4;

    public float score5;

    public GameObject finalScore;

    public Double thisScore;
    private Int32 ran;
    private Double temp;

    public virtual void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
    }

    public virtual void Update()
    {
        if (ran == 0)
        {
            finalScore = GameObject.Find("Score");
            Score score = ((Score)(finalScore.GetComponent(typeof(Score))));
            thisScore = score.score;
            score.score = 0;
            this.getScore();
            this.compareScore();
            this.writeScore();
            ran = 1;
        }
    }

    public virtual void getScore()
    {
        score1 = PlayerPrefs.GetFloat("Score1Ball", 0);
        score2 = PlayerPrefs.GetFloat("Score2Ball", 0);
        score3 = PlayerPrefs.GetFloat("Score3Ball", 0);
        score4 = PlayerPrefs.GetFloat("Score4Ball", 0);
        score5 = PlayerPrefs.GetFloat("Score5Ball", 0);
    }

    public virtual void compareScore()
    {
        if (thisScore > score1)
        {
            temp = score1;
            score1 = (float)(thisScore);
            thisScore = temp;
        }
        if (thisScore > score2)
        {
            temp = score2;
            score2 = (float)(thisScore);
            thisScore = temp;
        }
        if (thisScore > score3)
        {
            temp = score3;
            score3 = (float)(thisScore);
            thisScore = temp;
        }
        if (thisScore > score4)
        {
            temp = score4;
            score4 = (float)(thisScore);
            thisScore = temp;
        }
        if (thisScore > score5)
        {
            temp = score5;
            score5 = (float)(thisScore);
            thisScore = temp;
        }
    }

    public virtual void writeScore()
    {
        PlayerPrefs.SetFloat("Score1Ball", score1);
        PlayerPrefs.SetFloat("Score2Ball", score2);
        PlayerPrefs.SetFloat("Score3Ball", score3);
        PlayerPrefs.SetFloat("Score4Ball", score4);
        PlayerPrefs.SetFloat("Score5Ball", score5);
        PlayerPrefs.Save();
    }

    public virtual void restart()
    {
        ran = 0;
    }
}


/// <summary>
/// Same read-merge-write cycle as ScoreSort, using keys ending in "Zombie".
/// </summary>
[Serializable]
public class ScoreSortZombie : MonoBehaviour
{
    public float score1;

    public float score2;

    public float score3;

    public float score4;

    public float score5;

    public GameObject finalScore;

    public Double thisScore;
    private Int32 ran;
    private Double temp;

    public virtual void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
    }

    public virtual void Update()
    {
        if (ran == 0)
        {
            finalScore = GameObject.Find("Score");
            Score score = ((Score)(finalScore.GetComponent(typeof(Score))));
            thisScore = score.score;
            score.score = 0;
            this.getScore();
            this.compareScore();
            this.writeScore();
            ran = 1;
        }
    }

    public virtual void getScore()
    {
        score1 = PlayerPrefs.GetFloat("Score1Zombie", 0);
        score2 = PlayerPrefs.GetFloat("Score2Zombie", 0);
        score3 = PlayerPrefs.GetFloat("Score3Zombie", 0);
        score4 = PlayerPrefs.GetFloat("Score4Zombie", 0);
        score5 = PlayerPrefs.GetFloat("Score5Zombie", 0);
    }

    public virtual void compareScore()
    {
        if (thisScore > score1)
        {
            temp = score1;
            score1 = (float)(thisScore);
            thisScore = temp;
        }
        if (thisScore > score2)
        {
            temp = score2;
            score2 = (float)(thisScore);
            thisScore = temp;
        }
        if (thisScore > score3)
        {
            temp = score3;
            score3 = (float)(thisScore);
            thisScore = temp;
        }
        if (thisScore > score4)
        {
            temp = score4;
            score4 = (float)(thisScore);
            thisScore = temp;
        }
        if (thisScore > score5)
        {
            temp = score5;
            score5 = (float)(thisScore);
            thisScore = temp;
        }
    }

    public virtual void writeScore()
    {
        PlayerPrefs.SetFloat("Score1Zombie", score1);
        PlayerPrefs.SetFloat("Score2Zombie", score2);
        PlayerPrefs.SetFloat("Score3Zombie", score3);
        PlayerPrefs.SetFloat("Score4Zombie", score4);
        PlayerPrefs.SetFloat("Score5Zombie", score5);
        PlayerPrefs.Save();
    }

    public virtual void restart()
    {
        ran = 0;
    }
}


/// <summary>
/// Loads the inspector-chosen level on its first Update.
/// </summary>
[Serializable]
public class StartUp : MonoBehaviour
{
    public Int32 level;

    public virtual void Update()
    {
        Application.LoadLevel(level);
    }
}


/// <summary>
/// Holding "b", "t" or "z" loads the level index stored in BALL, TAG or ZOMBIE.
/// </summary>
[Serializable]
public class MainMenu : MonoBehaviour
{
    public Int32 TAG;

    public Int32 BALL;

    public Int32 ZOMBIE;

    public virtual void Update()
    {
        if (Input.GetKey("b"))
        {
            Application.LoadLevel(BALL);
        }
        if (Input.GetKey("t"))
        {
            Application.LoadLevel(TAG);
        }
        if (Input.GetKey("z"))
        {
            Application.LoadLevel(ZOMBIE);
        }
    }
}


/// <summary>
/// Moves on the local X-Z plane: "w" and "s" move along Z, "a" and "d" along X, at speed units per
/// second.
/// </summary>
[Serializable]
public class WasdMover : MonoBehaviour
{
    public Double speed;

    public WasdMover()
    {
        this.speed = 1;
    }

    public virtual void Update()
    {
        if (Input.GetKey("w"))
        {
            this.transform.Translate(0, 0, (float)(speed * Time.deltaTime));
        }
        if (Input.GetKey("s"))
        {
            this.transform.Translate(0, 0, (float)(-speed * Time.deltaTime));
        }
        if (Input.GetKey("a"))
        {
            this.transform.Translate((float)(-speed * Time.deltaTime), 0, 0);
        }
        if (Input.GetKey("d"))
        {
            this.transform.Translate((float)(speed * Time.deltaTime), 0, 0);
        }
    }
}


/// <summary>
/// Pushes the box's rigidbody upward once after something enters this object's trigger.
/// </summary>
[Serializable]
public class BoxJumper : MonoBehaviour
{
    public GameObject box;

    public Int32 speed;

    public BoxJumper()
    {
        this.speed = 1;
        this.stop = 1;
    }

    private Int32 stop;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // stop starts at 1 and entering the trigger clears it, so the force is applied once per
        // entry.
        if (stop == 0)
        {
            // In the default force mode, the force acts only for the single frame in which it is
            // added.
            box.rigidbody.AddForce((Vector3.up * speed));
            stop = 1;
        }
    }

    public virtual void OnTriggerEnter(Collider col)
    {
        stop = 0;
    }
}


/// <summary>
/// "q" toggles the door between opening, which slides it toward OUTX, and closing, which slides it
/// toward INX, at 0.5 units per second.
/// </summary>
[Serializable]
public class SlidingDoor : MonoBehaviour
{
    public Int32 Open;

    public SlidingDoor()
    {
        this.Close = 1;
    }

    public Int32 Close;

    public Int32 stop;

    public Double OUTX;

    public Double INX;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // stop keeps one press from being applied twice. Example: from Open 0 and Close 1, the
        // first branch sets Close to 0, and without stop the second branch would immediately close
        // the door again.
        stop = 0;
        if (Input.GetKeyDown("q"))
        {
            if (Open == 0 && stop == 0)
            {
                Open = 1;
                Close = 0;
                stop = 1;
            }
            if (Close == 0 && stop == 0)
            {
                Open = 0;
                Close = 1;
                stop = 1;
            }
        }
        // Each direction moves only while its limit has not been passed, and movement halts at the
        // first frame past OUTX or INX.
        if (this.transform.localPosition.x > OUTX)
        {
            if (Open == 1)
            {
                this.transform.Translate((-0.5f * Time.deltaTime), 0, 0);
            }
        }
        if (this.transform.localPosition.x < INX)
        {
            if (Close == 1)
            {
                this.transform.Translate((0.5f * Time.deltaTime), 0, 0);
            }
        }
    }
}


/// <summary>
/// Each "e" press, wherever the player is, lowers Break; after the default 5 presses it spawns dust
/// at its own pose and removes itself.
/// </summary>
[Serializable]
public class RockBlockE : MonoBehaviour
{
    public RockBlockE()
    {
        this.Break = 5;
    }

    public Int32 Break;

    public GameObject dust;

    public virtual void Update()
    {
        if (Input.GetKeyDown("e"))
        {
            --Break;
        }
        if (Break <= 0)
        {
            Instantiate(dust, this.transform.position, this.transform.rotation);
            Destroy(this.gameObject);
        }
    }
}


/// <summary>
/// Like Ball, but for Character targets, and it removes the Parent object instead of itself.
/// </summary>
[Serializable]
public class Bully : MonoBehaviour
{
    public Int32 HitResult;

    public GameObject Parent;

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(Collider col)
    {
        if (col.GetComponent(typeof(Character)) != null)
        {
            Character c = (Character)(col.GetComponent(typeof(Character)));
            HitResult = c.GotHit();
            if (HitResult == 1)
            {
                Destroy(Parent);
            }
        }
    }
}


[Serializable]
public class Character : MonoBehaviour
{
    public GameObject Data;

    public virtual void Update()
    {
    }

    /// <summary>
    /// Each hit also queues one more spawn in GameData, so taking hits adds pressure as well as
    /// costing HitPoints.
    /// </summary>
    public virtual Int32 GotHit()
    {
        GameData gd = (GameData)(Data.GetComponent(typeof(GameData)));
        --gd.HitPoints;
        ++gd.Bullies;
        return 1;
    }
}


/// <summary>
/// Runs the second round: a queue of spawns at five points, fed by a timer whose interval shrinks.
/// The round ends at zero HitPoints, recording the seconds survived.
/// </summary>
[Serializable]
public class GameData : MonoBehaviour
{
    public GameObject projectile;

    public GameObject finalScore;

    /// <summary>
    /// Spawns still owed; one is released per frame at a random spawner.
    /// </summary>
    public Int32 Bullies;

    public Int32 HitPoints;

    public Transform Spawner1;

    public Transform Spawner2;

    public Transform Spawner3;

    public Transform Spawner4;

    public Transform Spawner5;

    public Double NextSpawn;

    public Double SpawnTime;

    public Double CurrentTime;

    /// <summary>
    /// Floor for the shrinking interval, checked before each cut of 1.
    /// </summary>
    public Double MinSpawn;

    public Int32 Ran;

    public Int32 GoTo;

    public Vector2 textPos;

    public GameData()
    {
        this.HitPoints = 5;
        this.textPos = new Vector2(0.025f, 0.025f);
    }

    public virtual void Awake()
    {
        this.finalScore = GameObject.Find("Score");
    }

    public virtual void Update()
    {
        if (Bullies > 0)
        {
            // Range(1, 6) gives 1 to 5, one value per spawner.
            this.Ran = UnityEngine.Random.Range(1, 6);
            if (Ran == 1)
            {
                Instantiate(projectile, Spawner1.position, Spawner1.rotation);
            }
            if (Ran == 2)
            {
                Instantiate(projectile, Spawner2.position, Spawner2.rotation);
            }
            if (Ran == 3)
            {
                Instantiate(projectile, Spawner3.position, Spawner3.rotation);
            }
            if (Ran == 4)
            {
                Instantiate(projectile, Spawner4.position, Spawner4.rotation);
            }
            if (Ran == 5)
            {
                Instantiate(projectile, Spawner5.position, Spawner5.rotation);
            }
            --Bullies;
        }
        CurrentTime += Time.deltaTime;
        // The interval is cut before being added, so the first scheduled gap is NextSpawn minus 1.
        // At most one tick happens per frame.
        if (CurrentTime >= SpawnTime)
        {
            ++Bullies;
            // The value can fall below MinSpawn by less than 1. Example: NextSpawn 3 with MinSpawn
            // 2.5 drops to 2 and then stays there, while 10 with floor 3 goes 9, 8, and on to 3.
            if (NextSpawn > MinSpawn)
            {
                NextSpawn -= 1;
            }
            SpawnTime += NextSpawn;
        }
        if (HitPoints <= 0)
        {
            Score score = ((Score)(finalScore.GetComponent(typeof(Score))));
            // The score is the seconds accumulated in CurrentTime, not a count of hits or spawns.
            score.score = CurrentTime;
            Application.LoadLevel(GoTo);
        }
    }

    public virtual void OnGUI()
    {
        GUI.Label(new Rect((Screen.width * textPos.x), (Screen.height * textPos.y), 900, 300), ("Hitpoints left: " + HitPoints));
    }
}
