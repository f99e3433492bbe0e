/*
 * Runs one round: a three-second countdown, a timer that loses one second per second, repeated
 * respawning of a target at one of nine spots, combo scoring, stage-ups and occasional bonus
 * pickups. It ends with a game-over sequence that settles score, experience, levels and missions,
 * saves them through PlayerPrefs and loads scene 2. Start calls Stats first because the starting
 * time, spawn and freeze intervals and combo window are copied from the values it loads. Click
 * handlers on other objects call AddScore, AddTime, Combo and the bonus methods, and Update acts
 * on the timers they change.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour
{//gameobjects
    public GameObject objektKontroller;
    public AudioSource sound;
    //controller
    public Text scoreText;
    public Text timeText;
    public Text comboText;
    public Text koniecText;
    public Text odliczacText;
    public Text stageuoText;
    public Text stageText;

    //gameplay time
    public float timeshow;
    public float score;
    /// <summary>
    /// Start overwrites this with timestaly, the saved upgraded starting time.
    /// </summary>
    public float time = 10f;
    public float timeadder =1f;
    private float timecounter;
    /// <summary>
    /// Saved lower bound for newspawnczas: Spawn only shrinks newspawnczas while it is above
    /// freeztime, which Start copies from this.
    /// </summary>
    private float freeztimestaly;
    public float freeztime = 0.25f;
    public float stagelimit;
    public float stagescore;
    private float mnoznik;
    public float OldMission;

    //prefabs
    public GameObject prefab;
    //bonus
    public GameObject BonusTime;
    public GameObject BonusScore;
    //spawner
    public float xmin;
    //effecti
    public GameObject efektStage;
    public float xmax;
    public GameObject explo;
    public GameObject krew;
    //audio clips
    public AudioSource boomclip;
    public AudioSource stageupclip;
    public AudioSource czasstartowy;
    public AudioSource startshoot;
    public float zmin;
    public float zmax;
    //others
    private float coins;
    /// <summary>
    /// Saved combo window; Start copies it into both combotimer and combotime.
    /// </summary>
    private float combotimerstaly;
    private float combocounter;
    private float bestccounter;
    public float combobest;
    private float combotime;
    /// <summary>
    /// Combo-count threshold: when combocounter passes it, combomnoznik rises and the threshold
    /// moves to the new multiplier.
    /// </summary>
    public float combomnozniktimer;
    public float startspawnczas = 0.15f;
    public float newspawnczas =0.75f;
    /// <summary>
    /// Saved cap for newspawnczas. That value is both the seconds each click adds in AddTime and
    /// the delay before the next automatic spawn.
    /// </summary>
    private float newspawnczasstaly;
    private float czylvlup;
    public float punktycalkowite;
    public float liczbagier;
    public float ileclick;
    public float stage = 1f;
    private bool grac = true;
    public float stagemin = 40f;
    public float stagemax = 45f;
    public float stageplus =10f;
    /// <summary>
    /// Keeps only one respawn pending at a time. It is cleared for good when the timer runs out.
    /// </summary>
    private bool czyspawn = true;
    private float timestaly;
    public float combotimer = 0.4f;
    public float combomnoznik = 1f;
    private bool czycombo = true;
    public float level;
    public float exp;
    public float expa;
    public float potrzebnyexp;
    public float timedown = 0.015f;
    private float czy;
    private bool liczexp;
    private bool liczscore;
    private bool dzialaj;
    /// <summary>
    /// False while BonusCheck runs, about 0.8 s, so no new bonus roll can start then.
    /// </summary>
    public bool Bonusss = true;
    private float countdown;
    private float check ;
    /// <summary>
    /// Per-spot weights for the nine spawn positions; Lspawn always uses the spot with the lowest
    /// weight.
    /// </summary>
    private float lspawn0;
    private float lspawn1;
    private float lspawn2;
    private float lspawn3;
    private float lspawn4;
    private float lspawn5;
    private float lspawn6;
    private float lspawn7;
    private float lspawn8;
    public float coinmultipler;
    public float beststage;
    public float thebestcombo;
    public float bestscore;
    public float missionnumber;
    public float missionscore;

    //bonusy
    float bonuscheck;
    float bonustype;
    float Sspawn;
    Vector3 xpos;
    // Use this for initialization
    void Start()
    {
        Application.targetFrameRate = 60;
        // Must come before the copies below, which read timestaly, freeztimestaly,
        // newspawnczasstaly and combotimerstaly as loaded here.
        Stats();
        StartSpawn();
        Time.timeScale = 1f;
        Mission();
        // Float overload, so the first stage threshold is any value from stagemin to stagemax, for
        // example 42.7 between 40 and 45.
        stagelimit = Random.Range(stagemin, stagemax);
        expa = 0;
        time = timestaly;
        liczexp = true;
        countdown = 3f;
        sound = gameObject.GetComponent<AudioSource>();
        freeztime = freeztimestaly;
        newspawnczas = newspawnczasstaly;
        combotimer = combotimerstaly;
        // Replaces the coinmultipler loaded in Stats with the current stage value.
        coinmultipler = stage;
        liczbagier++;
        liczscore = true;
        czyspawn = true;
        koniecText.text = " ";
        stageuoText.text = " ";
        mnoznik = stage;
        combotime = combotimer;
        combomnozniktimer = 2;
        combomnoznik = 1;
        combobest = 0f;
        // Both start after 1 s and repeat every second. Poczatek counts down 3, 2, 1, 0 and keeps
        // going below zero, while Czaswdol takes time only once countdown is at or below 0.
        InvokeRepeating("Czaswdol",1,1);
        InvokeRepeating("Poczatek",1,1);
    }
    // Update is called once per frame

    void Update()
    {
        // Gameplay timers run only after the countdown has reached 0, about three seconds after
        // Start.
        if (countdown < 1)
        {
            startspawnczas -= Time.deltaTime;
            combotimer -= Time.deltaTime;
            odliczacText.text = " ";
            GracSound();
        }
        else
        {
            odliczacText.text = string.Empty + countdown;
        }
        // The combo label appears only from two hits on, and is blanked while StageUp has czycombo
        // cleared.
        if (combocounter >= 2)
        {
            if (czycombo)
             {
               comboText.text = "X " + combocounter;
             }
            else
            {
                comboText.text = " ";
            } 
        }
        else
        {
            comboText.text = " ";
        }
        // Only the displayed time is rounded; time itself keeps its fractions, while score and
        // stage are stored rounded every frame.
        timeshow = time;
        timeshow = Mathf.Round(timeshow);
        score = Mathf.Round(score);
        stage = Mathf.Round(stage);
        timeText.text = " " + timeshow;
        scoreText.text = " " + score;
        stageText.text = " " + stage;
        if (time <= 0)
        {
             // Cleared first so Spawn stops placing targets. GameOver then does something only
             // while an object tagged Point exists.
             czyspawn = false;
            timeText.text ="0";
            GameOver();
        }
        if (startspawnczas <=0)
        {
            Spawn();
        }
        // Combo payout once the window lapses. With 4 hits, coinmultipler 1, combomnoznik 3 and
        // stage 2 it gives 4 + 3 + 2 = 9 points. The counter is reset to 0, so later frames add
        // nothing.
        if (combotimer <=0)
        {
            if (combocounter >= 2)
                {
                  score = score + combocounter * coinmultipler  + coinmultipler*combomnoznik + coinmultipler*stage;
                }
                combocounter = 0;
                combomnozniktimer = 2;
                combomnoznik = 1;
        }
    }
    //spawn lists
    void StartSpawn()
    {
     // Integer overload with exclusive max, so each spot starts with a weight of 1 to 9.
     lspawn0 = lspawn0 + (Random.Range(1,10));
     lspawn1 = lspawn1 + (Random.Range(1,10));
    lspawn2 = lspawn2 + (Random.Range(1,10));
    lspawn3 = lspawn3 + (Random.Range(1,10));
    lspawn4 = lspawn4 + (Random.Range(1,10));
    lspawn5 = lspawn5 + (Random.Range(1,10));
    lspawn6 = lspawn6 + (Random.Range(1,10));
    lspawn7 = lspawn7 + (Random.Range(1,10));
    lspawn8 = lspawn8 + (Random.Range(1,10));
    }
    //funcion to play first sound
    public void GracSound()
    {
        if (grac)
        {
            startshoot.Play();
            grac = false;
        }
    }
    public void Poczatek()
    {
        countdown--;
        Groj();
    }
    //play sound at start
    public void Groj()
    {
        if (countdown >=0)
        {
            czasstartowy.Play();
        }
    }
    //earn exp after death 
    public void Expa()
    {
        // liczexp is cleared after the first call, so experience is added once per game. Scora
        // runs before this, so its bonus is already in score.
        if(liczexp)
        {
        expa = expa+ (score + combobest*coinmultipler*(level*stage));
        exp = exp+expa;
        liczexp=false;
        }
    }
    //earn score after death
    public void Scora()
    {
        if(liczscore)
        {
            // The guard keeps this end-of-game bonus from being added twice.
            score = score + combobest*coinmultipler*(level*stage);
            punktycalkowite = punktycalkowite + score;
            liczscore = false;
        }
    }
    //lvl up after death
    public void LevelUP()
    {
        // Can grant several levels at once, and each one doubles the requirement. With exp 1000
        // and potrzebnyexp 420: level up, exp 580, need 840, loop ends.
        while (exp >= potrzebnyexp)
            {
                level++;
                czylvlup = 1;
                coins = coins + level;
                exp = exp-potrzebnyexp;
                potrzebnyexp = potrzebnyexp + potrzebnyexp;
                // Each draw is 1 or 2, so a level adds combo, spawn or freeze time.
                if (Random.Range(1,3) == 1)
                {
                    if (Random.Range(1,3) == 1)
                    {
                        ComboTime();
                    }
                    else
                    {
                        SpawnTime();
                    }
                }
                else
                {
                    if (Random.Range(1,3) == 1)
                    {
                        ComboTime();
                    }
                    else
                    {
                        FreezeTime();
                    }
                }
            }
    }
    //improve skills
    void SpawnTime()
    {
        // Each pick adds 0.01 until the 0.8 cap. Once the value is at the cap, a pick adds a
        // second of starting time through StartTime.
        if (newspawnczasstaly<0.8f)
        {
            newspawnczasstaly = newspawnczasstaly +0.01f;
        }
        else
        {
            newspawnczasstaly = 0.8f;
            StartTime();
        }
    }
    void FreezeTime()
    {
        if (freeztimestaly < 0.3f)
        {
            freeztimestaly = freeztimestaly +0.01f;
        }
        else
        {
            freeztimestaly =0.3f;
            StartTime();
        }
    }
    void ComboTime()
    {
      if (combotimerstaly < 0.5f)
        {
            combotimerstaly = combotimerstaly +0.01f;
        }
        else
        {
            combotimerstaly = 0.5f;
            StartTime();
        }
    }
    void StartTime()
    {
        // timestaly is saved under both "czas" and "Czas", and Stats reads it back from "czas".
        timestaly++;
    }
    //wait to send data save and start next game
    IEnumerator Czekaj()
    {
        // Each 0.25 s wait runs in scaled time, and the steps must stay in order: Scora, Expa,
        // LevelUP, then MissionCheck.
        koniecText.text = "GAME OVER!";
        Scora();
        yield return new WaitForSeconds(0.25f);
        Expa();
        yield return new WaitForSeconds(0.25f);
        LevelUP();
        yield return new WaitForSeconds(0.25f);
        MissionCheck();
        yield return new WaitForSeconds(0.25f);
        // "punkty" stores this game's score only; the best-score, best-stage and best-combo keys
        // read in Stats are not written here.
        PlayerPrefs.SetFloat("allgames",liczbagier);
        PlayerPrefs.SetFloat("czylvlup",czylvlup);
        PlayerPrefs.SetFloat("punkty",score);
        PlayerPrefs.SetFloat("allscore",punktycalkowite);
        PlayerPrefs.SetFloat("bestcombo",combobest);
        PlayerPrefs.SetFloat("exp",exp);
        PlayerPrefs.SetFloat("expa",expa);
        PlayerPrefs.SetFloat("stage",stage);
        PlayerPrefs.SetFloat("czas",timestaly);
        PlayerPrefs.SetFloat("level",level);
        PlayerPrefs.SetFloat("potrzebnyexp",potrzebnyexp);
        PlayerPrefs.SetFloat("newspawnczasstaly",newspawnczasstaly);
        PlayerPrefs.SetFloat("combotimerstaly",combotimerstaly);
        PlayerPrefs.SetFloat("freeztime",freeztimestaly);
        PlayerPrefs.SetFloat("Czas",timestaly);
        PlayerPrefs.SetFloat("coins",coins);
        PlayerPrefs.SetFloat("check",check);
        PlayerPrefs.SetFloat("missionnumber",missionnumber);
        PlayerPrefs.SetFloat("missionscore",missionscore);
        PlayerPrefs.SetFloat("OldMission", OldMission);
        PlayerPrefs.Save();
        yield return new WaitForSeconds(0.25f);
        // Freezes scaled time before loading scene 2. Start sets timeScale back to 1 when this
        // controller runs again.
        Time.timeScale = 0f;
        SceneManager.LoadScene(2);
    }
    //combo function
    public void Combo() 
    {
        combocounter++;
        combotimer = combotime;
        // From a fresh combo (threshold 2, multiplier 1): hit 3 gives multiplier 2 and threshold
        // 2, hit 4 gives 3 and 3, hit 5 gives 4 and 4, so the multiplier rises on every hit after
        // the second.
        if(combocounter > combomnozniktimer)
        {
            combomnoznik++;
            combomnozniktimer = combomnoznik;
        }
        if (combocounter >combobest)
        {
            combobest=combocounter;
        }
    }
    private void Czaswdol()
    {
        // Time stops draining during the countdown.
        if (countdown <= 0)
        {
         time--;
        }
    }
    public void scoretime100()
    {
        score += 100;
        time++;
    }
    //stage up :D
    IEnumerator StageUp()
    {
        yield return new WaitForSeconds(0.05f);
        // Hides the combo label for the one second the stage-up message shows.
        czycombo = false;
        stageupclip.Play();
        stageuoText.text = "STAGE UP!";
        StartCoroutine(Czekajnastage());
        yield return new WaitForSeconds(1f);
        stageuoText.text = " ";
        czycombo = true;
        yield return new WaitForSeconds(0.05f);
    }
    IEnumerator Czekajnastage()
    {
        yield return new WaitForSeconds(0.05f);
        // Needs an object tagged "StageEfekt" in the scene to mark where the effect appears.
        GameObject efektstageobj = GameObject.FindGameObjectWithTag("StageEfekt");
        Instantiate(efektStage, efektstageobj.transform.position, efektstageobj.transform.rotation);
        yield return new WaitForSeconds(0.05f);
    }
    //spawn check chance to spawn bonus
    IEnumerator BonusCheck()
    {
        yield return new WaitForSeconds(0.05f);
        Bonusss = false;
        //bonus spawn
        efekt();
        yield return new WaitForSeconds(0.75f);
        Bonusss = true;
        yield return new WaitForSeconds(0.05f);
    }
    public void efekt()
    {
     // bonustype is 1 to 19; only 7 or 14 give a time bonus (2 of 19), all others a score bonus.
     bonustype = Random.Range(1,20);   
     // Values 1 to 9, one for each spot.
     Sspawn = Random.Range(1, 10);
     // Uses the same nine positions as Lspawn, in the same order as lspawn0 to lspawn8.
     if (Sspawn == 1)
        {
         xpos = new Vector3(-3, -3,2);
        }
     else if (Sspawn == 2)
        {
         xpos = new Vector3(0, -3,5);
              }
     else if (Sspawn == 3)
        {
         xpos = new Vector3(-3, -3,9);
        }

     else if (Sspawn == 4)
        {
         xpos = new Vector3(0, -3, 2);
        }
     else if (Sspawn == 5)
        {
         xpos = new Vector3(3, -3, 5);
        }
     else if (Sspawn == 6)
        {
         xpos = new Vector3(-3, -3, 5);
        }
     else if (Sspawn == 7)
        {
         xpos = new Vector3(3, -3, 2);
        }
     else if (Sspawn == 8)
        {
         xpos = new Vector3(0, -3, 9);
        }
     else if (Sspawn == 9)
        {
         xpos = new Vector3(3, -3, 9);
        }
    //spawn select
    if ((bonustype == 7)||(bonustype==14))
        {
         Instantiate(BonusTime, xpos, transform.rotation);   
        }
     else 
        {
         Instantiate(BonusScore, xpos, transform.rotation);
        }
    }
    //Check after clicking
    public void AddScore()
    {
        score++;
        ileclick++;
        // Each stage-up multiplies the threshold by 2.5, so 42 becomes 105 and then 262.5. It also
        // adds level × timedown seconds, for example 3 × 0.015 = 0.045.
        if (score >=stagelimit)
        {
            stage++;
            stagelimit = stagelimit +(stagelimit*1.5f);
            time = time + level*timedown;
            if (newspawnczas<newspawnczasstaly)
            {
             newspawnczas = newspawnczas+timedown*stage;
            }
            StartCoroutine(StageUp());
        }
        if (Bonusss)
        {
            // Integer roll from 0 to 19; 7 or 17 is 2 of 20 values, a 10% chance per click while
            // Bonusss is true.
            bonuscheck = Random.Range(0,20);
            if ((bonuscheck == 7)||(bonuscheck == 17))
            {
                StartCoroutine(BonusCheck());
            }
        }
    }
    public void AddTime()
    {
        // A click adds the current newspawnczas in seconds, for example 0.75, then raises it by
        // 0.01 while it is below its saved cap.
        time = time + newspawnczas;
        if (newspawnczas<newspawnczasstaly)
        {
            newspawnczas = newspawnczas+0.01f;
        }
    }
    //use from funcions
    public void BonusTimeAdd()
    {
       // The time gained scales with stage, for example stage 4 × 0.015 = 0.06 s, and the
       // spawn-delay growth scales with level.
       time = time + stage*timedown;
       if (newspawnczas<newspawnczasstaly)
        {
        newspawnczas = newspawnczas+timedown*level;
        }
    }
    public void BonusScoreAdd()
    {
        score =score + level*stage;
    }
    //spawn Object
    public void Spawn()
    {
        if (czyspawn == true)
        {
            czyspawn = false;
            // Each spawn shortens the interval by timedown while it is above freeztime, for
            // example 0.75 to 0.735. The old target is removed and the new one placed 0.05 s later
            // by Lspawn.
            if (newspawnczas > freeztime)
            {
                newspawnczas = newspawnczas-timedown;
            }
            DestroyObject(GameObject.FindWithTag("Point"));
            StartCoroutine(Wait());
        }
    }
    IEnumerator Wait()
    {
        yield return new WaitForSeconds(0.05f);
        Lspawn();
    }
    public void Lspawn()
    {
        //create list
        List<float> lspawn = new List<float>();
        //standard position
        Vector3 xpos = new Vector3(0,2,0);
        //add to list values of contain possition speciality 
        lspawn.Add(lspawn0);
        lspawn.Add(lspawn1);
        lspawn.Add(lspawn2);
        lspawn.Add(lspawn3);
        lspawn.Add(lspawn4);
        lspawn.Add(lspawn5);
        lspawn.Add(lspawn6);
        lspawn.Add(lspawn7);
        lspawn.Add(lspawn8);
        // On equal weights the earlier branch wins. The chosen spot's weight then grows by 1 to
        // 99, so recently used spots wait longer to be chosen again.
        float min = Mathf.Min(lspawn.ToArray());
        if (min == lspawn0)
        {
            xpos = new Vector3(-3,-3,2);
            lspawn0 = lspawn0+ (Random.Range(1,100));
        }
         else if (min == lspawn1)
        {
            xpos = new Vector3(0,-3,5);
            lspawn1 = lspawn1+ (Random.Range(1,100));
        }
         else if (min == lspawn2)
        {
            xpos = new Vector3(-3,-3,9);
            lspawn2 = lspawn2+ (Random.Range(1,100));
        }
        else if (min == lspawn3)
        {
            xpos = new Vector3(0,-3,2);
            lspawn3 = lspawn3+ (Random.Range(1,100));
        }
         else if (min == lspawn4)
        {
            xpos = new Vector3(3,-3,5);
            lspawn4 = lspawn4+ (Random.Range(1,100));
        }
         else if (min == lspawn5)
        {
            xpos = new Vector3(-3,-3,5);
            lspawn5 = lspawn5+ (Random.Range(1,100));
        }
        else if (min == lspawn6)
        {
            xpos = new Vector3(3,-3,2);
            lspawn6 = lspawn6+ (Random.Range(1,100));
        }
         else if (min == lspawn7)
        {
            xpos = new Vector3(0,-3,9);
            lspawn7 = lspawn7+ (Random.Range(1,100));
        }
         else if (min == lspawn8)
        {
            xpos = new Vector3(3,-3,9);
            lspawn8 = lspawn8+ (Random.Range(1,100));
        }
        Instantiate(prefab, xpos, transform.rotation);
        // Restarts the spawn timer at the current interval and allows the next Spawn.
        startspawnczas = newspawnczas;
        czyspawn = true;
    }
    IEnumerator Wybuch()
    {
        yield return new WaitForSeconds(0.05f);
        Lspawn();
    }
    //waiting effect
    IEnumerator CzekajPanie()
    {
        yield return new WaitForSeconds(0.25f);
    }
    public void GameOver()
    {
        // Spawns blood and explosion effects at the current target and destroys it before starting
        // the save-and-exit coroutine.
        GameObject point = GameObject.FindWithTag("Point");
        if (point != null)
        {
            //effect before destroy
            StartCoroutine(CzekajPanie());
            Instantiate(krew, point.transform.position, transform.rotation);
            StartCoroutine(CzekajPanie());
            Instantiate(explo, point.transform.position, point.transform.rotation);
            StartCoroutine(CzekajPanie());
            boomclip.Play();
            StartCoroutine(CzekajPanie());
            DestroyObject(point);
            StartCoroutine(CzekajPanie());
            StartCoroutine(Czekaj());
        }
    }
    //read stats
    void Stats()
    {
        // Second arguments are first-run defaults, for example 10 s of starting time and 420
        // experience for the first level.
        timestaly = PlayerPrefs.GetFloat("czas",10f);
        freeztimestaly = PlayerPrefs.GetFloat("freeztime",0.25f);
        newspawnczasstaly = PlayerPrefs.GetFloat("newspawnczasstaly",0.75f);
        combotimerstaly = PlayerPrefs.GetFloat("combotimerstaly",0.4f);
        level = PlayerPrefs.GetFloat("level",1f);
        exp = PlayerPrefs.GetFloat("exp",0);
        potrzebnyexp = PlayerPrefs.GetFloat("potrzebnyexp",420f);
        punktycalkowite = PlayerPrefs.GetFloat("allscore",0f);
        liczbagier = PlayerPrefs.GetFloat("allgames",0f);
        coinmultipler = PlayerPrefs.GetFloat("coinmultipler",1f);
        coins = PlayerPrefs.GetFloat("coins",3);
        bestscore = PlayerPrefs.GetFloat("bestpunkty",1f);
        bestscore = Mathf.Round(bestscore);
        beststage = PlayerPrefs.GetFloat("beststage",1f);
        thebestcombo = PlayerPrefs.GetFloat("thebestcombo",1f);
        thebestcombo = Mathf.Round(thebestcombo);
        missionnumber = PlayerPrefs.GetFloat("missionnumber",0);
        missionnumber  = Mathf.Round(missionnumber );
        missionscore = PlayerPrefs.GetFloat("missionscore",0);
        missionscore = Mathf.Round(missionscore); 
        OldMission = PlayerPrefs.GetFloat("OldMission", 0);   
    }
    void Mission()
    {
        if (missionnumber == 0)
        {
         // Integer overload, so the draw is 1 or 2.
         missionnumber = Random.Range(1,3);
         // A repeat of the previous mission moves 1 to 2 and 2 to 3. Mission 3 is therefore chosen
         // only when the draw equals the previous mission 2.
         if (missionnumber == OldMission)
         {
          if (missionnumber >2)
            {
                missionnumber = missionnumber-1;
            }
            if (missionnumber <=2)
            {
                missionnumber = missionnumber+1;
            }
         }
            PlayerPrefs.SetFloat("missionnumber",missionnumber);
        }
        // Targets: mission 1 needs best score + 10, mission 2 needs one stage past the best, and
        // mission 3 needs one more than the best combo.
        if (missionscore == 0)
        {
            if (missionnumber == 3)
            {
                missionscore = thebestcombo+1;
            }
            if (missionnumber == 2)
            {
                missionscore = beststage+1;
            }
            if (missionnumber == 1)
            {
            
                missionscore = bestscore + 10;
            }
            OldMission = missionnumber;
            PlayerPrefs.SetFloat("missionscore",missionscore);
            PlayerPrefs.SetFloat("OldMission", OldMission);
        }
    }
    void MisjaUkonczona()
    {
        // Zeroing both makes Mission pick a new mission and target at once, after StartTime adds
        // one second of starting time as the reward.
        missionnumber = 0;
        missionscore = 0;
        check = 1;
        StartCoroutine(CzekajPanie());
        StartTime();
        StartCoroutine(CzekajPanie());
        Mission();
        StartCoroutine(CzekajPanie());
    }
    void MissionCheck()
    {
        if (missionnumber < 1)
        {
            Mission();
        }
        if (missionnumber > 0)
        {
            // Only one branch can pay out. Each reward grows with beststage × combobest, so a best
            // stage of 1 (its default) and a combo of 0 leave only missionscore in mission 1.
            if ((missionnumber ==3)&&(combobest >= missionscore))
            {
                    score = score +beststage*combobest *(level + missionscore);
                    expa = expa +beststage*combobest*(level + missionscore);
                    MisjaUkonczona();
            }
            else if ((missionnumber == 2)&&(stage >=missionscore))
            {
                    score =score +(beststage*combobest)*(level + missionscore);
                    expa = expa +(beststage*combobest)*(level + missionscore);
                    MisjaUkonczona();
            }
            else if ((missionnumber == 1)&&(score >=missionscore))
            {
                    score = score +(level*(beststage*combobest)) + missionscore;
                    expa = expa +(level*(beststage*combobest)) + missionscore;
                    MisjaUkonczona();
            }
        }
    }
}
