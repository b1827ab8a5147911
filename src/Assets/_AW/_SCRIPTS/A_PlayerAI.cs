/*
 * Drives one table-football player: it sets the player's stats and eye look on spawn, and then,
 * each frame, it moves the player, plays its animations and decides when to punch a ball. All
 * instances share static counters. Each Awake and each Update call bumps OrderIndex, and it wraps
 * at 14, so each call gets a slot. Slots that are multiples of 7 get the special role that stays
 * near Gates, and the other slots wander, chase or flank a ball. While the match runs, an Update
 * first settles burning and the fly knock-down states; a player on the ground then picks a target,
 * steps toward it, animates and may call the static Punch. The rest of Update sets emotions,
 * Sparta props, the slot counters and the Greenlight marker.
 */
using UnityEngine;

/// <summary>
/// Children are reached by index: child 0's renderer gets the Eyes materials, children 1 and 2 are
/// the arms, child 5 is hidden when RedCard runs out, children 6–8 are hidden on spawn and when
/// Sparta ends, and the last child is Greenlight.
/// </summary>
public class A_PlayerAI : MonoBehaviour
{
    /// <summary>
    /// Ball this player steers toward and may punch; it is kept between frames, so it can stay set
    /// after a scan finds nothing new.
    /// </summary>
    public GameObject targetBall;
    /// <summary>
    /// At the end of every Update this is set to whether that call had a multiple-of-7 slot; while
    /// it is true, the nearest-ball scan is skipped.
    /// </summary>
    public bool ImChosenByBall;
    /// <summary>
    /// Walk-cycle phase in radians, kept in [0, AWE.PI2); it drives arm swing and body sway.
    /// </summary>
    float MovementhandsWalk;
    public GameObject Gates;
    public GameObject GatesAllay;
    /// <summary>
    /// Base run speed set in Awake; SpeedInCalc copies it and takes per-frame bonuses, which are
    /// undone at the end of each Update.
    /// </summary>
    public float Speed;
    public float SpeedInCalc;
    /// <summary>
    /// Random angle spread given to Punch, so a smaller value aims more tightly; AccuracyInCalc is
    /// its per-frame working copy.
    /// </summary>
    public float Accuracy;
    public float AccuracyInCalc;
    public float Power;
    public Material EyesFall;
    public Material EyesHappy;
    public Material EyesNormal;
    public Material EyesPlaying;
    public Material CastomEyes;
    /// <summary>
    /// Reset to 500 at the end of every Update.
    /// </summary>
    public float dstToChoosed = 500;
    Transform MyTransform;

    /// <summary>
    /// Shared by every instance: OrderIndex is the slot counter, wrapping at 14; the Spartan
    /// indexes space Sparta players along the ball's z line; SpartansCount counts Sparta players
    /// within one 14-slot cycle.
    /// </summary>
    static int OrderIndex = 0;
    static int SpartanIndexTeam1 = 0;
    static int SpartanIndexTeam2 = 0;
    static int SpartansCount = 0;

    /// <summary>
    /// Emotion codes: 1 happy, 2 normal, 3 fallen, 4 playing/active; the shown eye material
    /// switches to the target only every 0.5 s.
    /// </summary>
    int TargEmotionState;
    int CurrEmotionState;
    float EmotionChanger = 0f;

    /// <summary>
    /// Shared phase for idle wandering and arm wobble; it advances only in slot 0, so once per
    /// 14-slot cycle.
    /// </summary>
    public static float Timer = 0;

    /// <summary>
    /// Knock-down state machine: 0 normal, 1 thrown through the air, 2 lying down, 3 hopping up, 4
    /// rotating back upright.
    /// </summary>
    public int fly = 0;
    public float BlockedTime = 0f;
    /// <summary>
    /// Velocity used in fly states 1 and 3; gravity lowers its y each frame.
    /// </summary>
    public Vector3 ExplosionDir = new Vector3(0f,0f,0f);
    float FlyRotation = 0f;

    public bool InShield = false;
    public bool InSpeed = false;
    /// <summary>
    /// Seconds of red card left; while it is non-zero the player walks to a line off the field and
    /// does not punch.
    /// </summary>
    public float RedCard = 0f;
    /// <summary>
    /// Seconds of Sparta left; while it is non-zero the player targets the ball nearest Gates,
    /// moves faster and calls Sumo against the other team each frame.
    /// </summary>
    public float Sparta = 0f;

    /// <summary>
    /// Seconds of burning left; while it is positive a fire effect follows the player and it runs
    /// to random points.
    /// </summary>
    public float Burning = 0;
    Vector2 targRand;
    float BurnPanic;
    public ParticleSystem MyFire;
    public ParticleSystem MyFirePrefab;

    public GameObject Greenlight;
    Vector3 GreenLpos;
    Transform GreenLTrans; 
	
    /// <summary>
    /// Movement target on the field, with y holding world z; it is rebuilt each grounded frame, and
    /// the wander branches add offsets to the zero it is reset to.
    /// </summary>
    public Vector2 targRun = new Vector2(0f,0f);


    /// <summary>
    /// Sets the ball's velocity so that it flies toward 'to'. It does nothing in multiplayer. The
    /// shot goes farther when the ball is farther from the target and when mulPower is larger, and
    /// HeightMUL scales only the vertical part.
    /// </summary>
    public static void Punch(GameObject ball, Vector3 to, float mulPower, float Accuraci, float HeightMUL)
    {
        if (!A_AbilProc.IsMultiplayer)
        {
            A_Ball bb = ball.GetComponent<A_Ball>();
            // Aim angle from the ball toward the target in the XZ plane, with a random error of up
            // to ±Accuraci.
            float alfa = AWE.GetAngle2D(to.x, to.z, ball.transform.position.x, ball.transform.position.z) + Random.Range(-Accuraci, Accuraci);
            // Horizontal speed grows with distance; for example, a ball 1.0 from the target with
            // mulPower 1 gives dst = 0.7 + 0.3 = 1.0.
            float dst = 0.7f + AWE.FindDistance2D(new Vector2(to.x, to.z), new Vector2(ball.transform.position.x, ball.transform.position.z)) * 0.3f;
            dst *= mulPower;
            // The vertical speed is (dst*0.5 − 0.2)*HeightMUL; with dst 1.0 and HeightMUL 0.7 that
            // is 0.3*0.7 = 0.21.
            bb.Dir = new Vector3(AWE.RADsin(alfa) * dst, (dst * 0.5f - 0.2f) * HeightMUL, AWE.RADcos(alfa) * dst);
            // AI hit checks skip the ball until this drops to 0.75 (slot 0 and 7) or to 0
            // (others), which stops an instant re-punch.
            bb.HitMeTimer = 0.85f;
            bb.ByCow = false;
            AWE_coreCalc.Punch_Sound(ball.transform.position);
        }
    }

    /// <summary>
    /// Caches components, sets stats by team and mode, places players in game mode 3 and takes a
    /// slot from OrderIndex, so spawning 14 players brings the counter back to 0.
    /// </summary>
    void Awake()
    {
        MyTransform = transform;

        // Greenlight must be the last child; Awake destroys it for a non-team1 player unless
        // MapMenuMode is 2, and Update then skips it.
        Greenlight = MyTransform.GetChild(MyTransform.GetChildCount() - 1).gameObject;
        GreenLTrans = Greenlight.transform;


        // Sparta props start hidden.
        MyTransform.GetChild(6).gameObject.SetActive(false);
        MyTransform.GetChild(7).gameObject.SetActive(false);
        MyTransform.GetChild(8).gameObject.SetActive(false);

        if (tag == "team1")
        { 
            // team1 stats grow with upgrade grades; for example, GradesCur[4] = 5 gives Speed
            // 0.35, and GradesCur[5] = 5 gives Accuracy 0.06 and Power 0.95.
            Speed = 0.25f + (float)AWE_trueGlobal.GradesCur[4] * 0.02f;
            Accuracy = 0.1f - (float)AWE_trueGlobal.GradesCur[5] * 0.008f;
            Power = 0.9f + (float)AWE_trueGlobal.GradesCur[5] * 0.01f;

            if (AWE_trueGlobal.eyeSelectedTeam1 != -1)
            {
                MyTransform.GetChild(0).renderer.material = CastomEyes;
                // Scrolls the CastomEyes texture to the chosen eye row, one row per 0.0625 of
                // texture height; index 2 gives offset −0.625.
                CastomEyes.mainTextureOffset = new Vector2(0f, -(float)AWE_trueGlobal.eyeSelectedTeam1 * 0.0625f - 0.5f);
            }
        }
        else
        {
            // Greenlight stays for a non-team1 player only in MapMenuMode 2.
            if (AWE_trueGlobal.MapMenuMode != 2)
                Destroy(Greenlight);

            // In MapMenuMode 0 the speed comes from the selected map point's tournament data; for
            // example, a value of 3 gives 0.27.
            if (AWE_trueGlobal.MapMenuMode == 0)
                Speed = 0.24f + (float)AWE_trueGlobal.TournamentTypeTime[A_MapPoints.PointSelected][1] * 0.01f;
            else
                Speed = 0.3f;
            // Planet 3 adds 0.07 of speed to a non-team1 player.
            if (AWE_trueGlobal.PlanetSelectedInSpace == 3)
                Speed += 0.07f;


            // In MapMenuMode 2 a non-team1 player uses team1's eye choice.
            if (AWE_trueGlobal.MapMenuMode == 2)
            {
                if (AWE_trueGlobal.eyeSelectedTeam1 != -1)
                {
                    MyTransform.GetChild(0).renderer.material = CastomEyes;
                    CastomEyes.mainTextureOffset = new Vector2(0f, -(float)AWE_trueGlobal.eyeSelectedTeam1 * 0.0625f - 0.5f);
                }
            }
            else
            {
                if (AWE_trueGlobal.eyeSelectedTeam2 != -1)
                {
                    MyTransform.GetChild(0).renderer.material = CastomEyes;
                    CastomEyes.mainTextureOffset = new Vector2(0f, -(float)AWE_trueGlobal.eyeSelectedTeam2 * 0.0625f - 0.5f);
                }
            }
            

            
        }

        // Starts the celebration timers for both teams with the begin-wait time, so Update shows
        // the raised-arm pose while they are non-zero.
        AWE_trueGlobal.happyTeam1 = A_AbilProc.BeginWaitTimer;
        AWE_trueGlobal.happyTeam2 = A_AbilProc.BeginWaitTimer;

        if (AWE_trueGlobal.GameModeType == 3)
        {

            // Game mode 3 turns the layout a quarter turn: (x, z) becomes (z − 0.1, −x), so (1.0,
            // 0.3) moves to (0.2, −1.0).
            Vector3 poss = MyTransform.position;
            float xz = poss.x;
            poss.x = poss.z - 0.1f;
            poss.z = -xz;
            MyTransform.position = poss;

            // In game mode 3 a multiple-of-7 slot is then placed at x = −1.4, with z clamped to
            // [−0.5, 0.5].
            if (OrderIndex % 7 == 0)
            {
                Vector3 poss2 = MyTransform.position;
                poss2.x = -1.4f;
                if (poss2.z > 0.5f) poss2.z = 0.5f;
                else
                    if (poss2.z < -0.5f) poss2.z = -0.5f;

                MyTransform.position = poss2;
            }
        }
        else
            if (AWE_trueGlobal.GameModeType == 1)
            {
                // Game mode 1 sets Speed, Accuracy and Power from the grades with half the
                // scaling, for either tag, and replaces the values set above.
                Speed = 0.25f + (float)AWE_trueGlobal.GradesCur[4] * 0.01f;
                Accuracy = 0.1f - (float)AWE_trueGlobal.GradesCur[5] * 0.004f;
                Power = 0.9f + (float)AWE_trueGlobal.GradesCur[5] * 0.005f;
            }

        // After the 14th spawn the slot counter and the Sparta bookkeeping start again from zero,
        // so Update's slots begin at 0.
        OrderIndex++;
        if (OrderIndex == 14)
        {
            OrderIndex = 0;
            SpartanIndexTeam1 = 0;
            SpartanIndexTeam2 = 0;
            SpartansCount = 0;
        }

        TargEmotionState = 1;

        Burning = 0f;

    
        // The per-frame copies start equal to the base stats.
        SpeedInCalc = Speed;
        AccuracyInCalc = Accuracy;
    }
    
    /// <summary>
    /// One slot per call: the player moves only when the match has begun and is not paused, and the
    /// emotion, prop, slot-counter and Greenlight code runs every frame.
    /// </summary>
    void Update()
    {
        // Ball x used to face the Sparta props; it stays 0 unless a branch below sets it.
        float targetX = 0;

        // Only slot 0 advances the shared Timer, so it moves once per cycle and not once per
        // player.
        if(OrderIndex == 0)
        {
            Timer += 0.028f * Time.deltaTime;
            if (Timer > AWE.PI2) Timer -= AWE.PI2;
        }

            Vector3 CurrPos = MyTransform.position;

            // All movement, burning and punching happens only during an unpaused match.
            if (AWE_trueGlobal.BeginMatch && !AWE_trueGlobal.Pause)
            {
               
                // Creates the fire effect on first use and turns emission back on later; its
                // position jitters a little in y each frame.
                if (Burning > 0)
                {
                    if (MyFire == null)
                        MyFire = Instantiate(MyFirePrefab, MyTransform.position, MyTransform.localRotation) as ParticleSystem;
                    else
                        if (!MyFire.enableEmission)
                            MyFire.enableEmission = true;
                    Burning -= Time.deltaTime;
                    Vector3 fpos = MyTransform.position;
                    fpos.y += Random.Range(-0.05f, 0.07f);
                    MyFire.transform.position = fpos;
                    // Emission stops on the frame the countdown crosses zero.
                    if (Burning <= 0)
                    {
                        MyFire.enableEmission = false;
                    }
                }
                
                // Clamps the overshoot from the decrement back to exactly 0.
                if (Burning < 0)
                {
                    Burning = 0f;
                    if (MyFire != null)
                        MyFire.enableEmission = false;
                }

                // Any non-zero fly state takes the place of normal movement and flails the arms.
                if (fly != 0)
                {
                    TargEmotionState = 3;
                    Vector3 poss = MyTransform.position;
                    // Анимация рук
                    MyTransform.GetChild(1).localRotation = Quaternion.Euler(0, 0, -AWE.RADsin(Timer * 70 * AWE.PI2 + (OrderIndex % 5)) * 60f + 90);
                    MyTransform.GetChild(2).localRotation = Quaternion.Euler(0, 0, AWE.RADsin(Timer * 56 * AWE.PI2 + (OrderIndex % 5)) * 60f -90);

                    // полёт 1
                    if (fly == 1)
                    {
                        // State 1: ballistic flight; gravity is 0.7 on any planet other than 0 and
                        // 2.7 on planet 0.
                        MyTransform.position += ExplosionDir * Time.deltaTime;
                        if (AWE_trueGlobal.PlanetSelectedInSpace != 0)
                            ExplosionDir.y -= 0.7f * Time.deltaTime;
                        else
                            ExplosionDir.y -= 2.7f * Time.deltaTime;
                        // poss was read before this frame's move, so landing is found a frame late
                        // and then snapped to y = 0.
                        if (poss.y < 0)
                        {
                            poss.y = 0;
                            MyTransform.position = poss;
                            ExplosionDir = new Vector3(0f, 0f, 0f);
                            fly = 2;
                        }

                        // The spin rate depends on the slot: OrderIndex % 3 of 0, 1 or 2 gives
                        // −270, −120 or 30 degrees per second.
                        FlyRotation += ((OrderIndex % 3) - 1.8f) * 150 * Time.deltaTime;
                        if (FlyRotation > 360) FlyRotation -= 360;
                        if (FlyRotation < 0) FlyRotation += 360;
                        MyTransform.rotation = Quaternion.Euler(0, 0, FlyRotation); 
                    }
                    else
                        if (fly == 2)
                        {
                            // State 2: lies still. Off planet 0 the time runs four times as fast,
                            // so the stand-up comes after 2 s on planet 0 and 0.5 s elsewhere.
                            BlockedTime += Time.deltaTime;
                            if (AWE_trueGlobal.PlanetSelectedInSpace != 0)
                                BlockedTime += Time.deltaTime * 3;

                            // Starts a small hop with an upward speed of 1.
                            if (BlockedTime > 2)
                            {
                                BlockedTime = 0;
                                ExplosionDir = new Vector3(0f, 1f, 0f);
                                fly = 3;
                            }
                        }
                        else
                            if (fly == 3)
                            {
                                // State 3: the hop rises and falls while the roll eases toward 0.
                                // The player lands at y = 0.0531, and only while falling, so the
                                // first upward frame is not taken as a landing.
                                MyTransform.position += ExplosionDir * Time.deltaTime;
                                ExplosionDir.y -= 2.7f * Time.deltaTime;
                                AWE.Flow(ref FlyRotation, 0, 2, 3);
                                MyTransform.rotation = Quaternion.Euler(0, 0, FlyRotation);
                                poss = MyTransform.position;
                                if (poss.y < 0.0531f && ExplosionDir.y < 0)
                                {
                                    poss.y = 0.0531f;
                                    MyTransform.position = poss;
                                    fly = 4;
                                }

                            }
                            else
                                if (fly == 4)
                                {
                                    // State 4: the rotation eases back to 0, and normal play
                                    // resumes only when it reaches exactly 0.
                                    AWE.Flow(ref FlyRotation, 0, 1, 2);
                                    AWE.Fade(ref FlyRotation, 0, 40);
                                    MyTransform.rotation = Quaternion.Euler(0, 0, FlyRotation);

                                    if (FlyRotation == 0)
                                        fly = 0;
                                }
                }
                else
                {
                    // Search distance for the ball scans; the first scan may lower it before the
                    // second scan runs.
                    float dst = 500f;
                    // Last frame's target, kept for the multiplayer smoothing further down.
                    Vector2 last = targRun;
                    targRun = new Vector2(0f, 0f);
                    float mulspeed = 0.5f; // скорость бега
                    // банки 
                    if (RedCard != 0)
                    {
                        // Red card: counts down, then hides child 5 when done.
                        RedCard -= Time.deltaTime;
                        if (RedCard <= 0)
                        {
                            RedCard = 0f;
                            MyTransform.GetChild(5).gameObject.SetActive(false);
                        }
                        // Each slot gets its own spot on a line at z = −1.12; slot 3 goes to x =
                        // −0.56, slot 10 to x = 0.42.
                        targRun.x = (OrderIndex - 7) * 0.14f;
                        targRun.y = -1.12f;
                        SpeedInCalc += 0.5f;
                    }
                    else
                    {
                       
                        float mydst;
                        // Если у меня мяч, то иду на ворота
                        if (OrderIndex % 7 == 0 || Sparta != 0)
                        {
                            // In a multiple-of-7 slot or under Sparta, picks the ball closest to
                            // Gates and clears the flag, so the next scan also runs with the
                            // lowered dst.
                            ImChosenByBall = false;
                            foreach (GameObject currBall in GameObject.FindGameObjectsWithTag("Ball"))
                            {
                                mydst = AWE.FindDistance2D_opt(new Vector2(Gates.transform.position.x, Gates.transform.position.z), new Vector2(currBall.transform.position.x, currBall.transform.position.z));
                                if (mydst < dst)
                                {
                                    dst = mydst;
                                    targRun.x = currBall.transform.position.x;
                                    targetX = targRun.x;
                                    targRun.y = currBall.transform.position.z;
                                    targetBall = currBall;
                                }
                            }
                        }


                        // Если у меня мяча нет, то определяет где он
                        if (!ImChosenByBall)
                        {
                            // Nearest ball to this player, skipping balls with InGatesTouch set;
                            // it replaces the ball from the first scan only if it is closer than
                            // the distance that scan kept.
                            foreach (GameObject currBall in GameObject.FindGameObjectsWithTag("Ball"))
                            {
                                if (currBall.GetComponent<A_Ball>().InGatesTouch == 0)
                                {
                                    mydst = AWE.FindDistance2D_opt(new Vector2(CurrPos.x, CurrPos.z), new Vector2(currBall.transform.position.x, currBall.transform.position.z));
                                    if (mydst < dst)
                                    {
                                        dst = mydst;
                                        targRun.x = currBall.transform.position.x;
                                        targRun.y = currBall.transform.position.z;
                                        targetBall = currBall;
                                    }
                                }
                            }
                        }

                        // A multiple-of-7 slot follows its ball but only inside a box around
                        // Gates.
                        if (OrderIndex % 7 == 0)
                        {
                            ImChosenByBall = false;
                            TargEmotionState = 2;
                            // если выбран в качестве игрока
                            if (targetBall != null)
                            {

                                targRun.x = targetBall.transform.position.x;
                                targRun.y = targetBall.transform.position.z;
                                targetX = targRun.x;

                                // Guard mode for this team makes this slot much faster: ×4.2
                                // against ×2.
                                if ((AWE_trueGlobal.Guard_team1 && tag == "team1") || (AWE_trueGlobal.Guard_team2 && tag == "team2"))
                                {
                                    mulspeed = 4.2f;
                                }
                                else
                                    mulspeed = 2f;

                                if (Sparta != 0)
                                {
                                    mulspeed += 0.5f;
                                }

                                // The box is Gates ±0.32 in x and ±0.37 in z; the field limits
                                // then clamp it to ±1.61 by ±1.05.
                                if (targRun.y > Gates.transform.position.z + 0.37f)
                                {
                                    targRun.y = Gates.transform.position.z + 0.37f;
                                }
                                if (targRun.y < Gates.transform.position.z - 0.37f)
                                {
                                    targRun.y = Gates.transform.position.z - 0.37f;
                                }
                                if (targRun.x > Gates.transform.position.x + 0.32f)
                                {
                                    targRun.x = Gates.transform.position.x + 0.32f;
                                }
                                if (targRun.x < Gates.transform.position.x - 0.32f)
                                {
                                    targRun.x = Gates.transform.position.x - 0.32f;
                                }

                                // чтоб не закрашивало точку
                                if (targRun.x < -1.61f) targRun.x = -1.61f;
                                if (targRun.x > 1.61f) targRun.x = 1.61f;
                                if (targRun.y < -1.05f) targRun.y = -1.05f;
                                if (targRun.y > 1.05f) targRun.y = 1.05f;
                            }
                            else
                            {
                                // With no ball, the target is the current position, so the step
                                // size is zero.
                                targRun.x = MyTransform.position.x;
                                targRun.y = MyTransform.position.z;
                                targetX = targRun.x;
                            }

                            // Here the Sparta time runs down even with no ball; non-multiple-of-7
                            // Sparta players below count down only when they have a ball.
                            if (Sparta != 0)
                            {
                                Sparta -= Time.deltaTime;
                                if (Sparta <= 0)
                                {
                                    Sparta = 0f;
                                    MyTransform.GetChild(6).gameObject.SetActive(false);
                                    MyTransform.GetChild(7).gameObject.SetActive(false);
                                    MyTransform.GetChild(8).gameObject.SetActive(false);
                                }
                                mulspeed += 0.3f;

                                if (tag == "team1")
                                {
                                    // Calls Sumo and SumoFAN at this player's position, aimed at
                                    // the other team's tag and fan tag.
                                    A_AbilProc.Sumo(MyTransform.position, 0.1f, 250f * 7f, "team2");
                                    A_AbilProc.SumoFAN(MyTransform.position, 0.1f, 250f * 7f, "FAN2");
                                }
                                else
                                {
                                    A_AbilProc.Sumo(MyTransform.position, 0.1f, 250f * 7f, "team1");
                                    A_AbilProc.SumoFAN(MyTransform.position, 0.1f, 250f * 7f, "FAN1");
                                }

                            }
                        }
                        else
                            if (Sparta != 0)
                            {
                                // Sparta players outside the multiple-of-7 slots line up along z
                                // through the ball.
                                if (targetBall != null)
                                {
                                    Sparta -= Time.deltaTime;
                                    if (Sparta <= 0)
                                    {
                                        Sparta = 0f;
                                        MyTransform.GetChild(6).gameObject.SetActive(false);
                                        MyTransform.GetChild(7).gameObject.SetActive(false);
                                        MyTransform.GetChild(8).gameObject.SetActive(false);
                                    }
                                    mulspeed = 1.4f;
                                    targRun.x = targetBall.transform.position.x;
                                    targetX = targRun.x;

                                    if (tag == "team1")
                                    {
                                        // The integer division spreads them in turn: indexes 0, 1,
                                        // 2, 3, 4 give z offsets 0, −0.1, +0.1, −0.2, +0.2.
                                        if (SpartanIndexTeam1 % 2 == 0)
                                            targRun.y = targetBall.transform.position.z + (SpartanIndexTeam1 + 1) / 2 * 0.1f;
                                        else
                                            targRun.y = targetBall.transform.position.z - (SpartanIndexTeam1 + 1) / 2 * 0.1f;
                                        SpartanIndexTeam1++;
                                        A_AbilProc.Sumo(transform.position, 0.1f, 250f * 7f, "team2");
                                        A_AbilProc.SumoFAN(transform.position, 0.1f, 250f * 7f, "FAN2");
                                    }
                                    else
                                    {
                                        if (SpartanIndexTeam2 % 2 == 0)
                                            targRun.y = targetBall.transform.position.z + (SpartanIndexTeam2 + 1) / 2 * 0.1f;
                                        else
                                            targRun.y = targetBall.transform.position.z - (SpartanIndexTeam2 + 1) / 2 * 0.1f;
                                        SpartanIndexTeam2++;
                                        A_AbilProc.Sumo(MyTransform.position, 0.1f, 250f * 7f, "team1");
                                        A_AbilProc.SumoFAN(MyTransform.position, 0.1f, 250f * 7f, "FAN1");
                                    }
                                }
                            }
                            else
                                if ((AWE_trueGlobal.Guard_team1 && tag == "team1") || (AWE_trueGlobal.Guard_team2 && tag == "team2"))
                                {
                                    if (ImChosenByBall && targetBall != null)
                                    {
                                        // Guard mode: the player chases faster (×1.8) when the
                                        // ball is within 1.72 in x of GatesAllay.
                                        if (Mathf.Abs(targetBall.transform.position.x - GatesAllay.transform.position.x) < 1.72f)
                                            mulspeed = 1.8f;
                                        else
                                            mulspeed = 1f;
                                        targRun.x = targetBall.transform.position.x;
                                        targRun.y = targetBall.transform.position.z;
                                        TargEmotionState = 4; // активный
                                    }
                                    else
                                    {
                                        TargEmotionState = 2; // обычная
                                        mulspeed = 1f;
                                        // Idle wandering: a slow orbit driven by Timer, with a
                                        // radius set by the slot (0.4 to 2.16 in x, 0.4 to 2.32 in
                                        // z) plus a small fast jitter.
                                        targRun.x += Mathf.Sin((float)OrderIndex * 1.5f + Timer) * (0.4f + (float)(OrderIndex % 5) * 0.44f) +
                                            Mathf.Cos(Timer * 20 + (float)OrderIndex * 4) * 0.03f;
                                        targRun.y += Mathf.Cos((float)OrderIndex * 1.5f + Timer) * (0.4f + (float)(OrderIndex % 5) * 0.48f) +
                                            Mathf.Sin(Timer * 20 + (float)OrderIndex * 4) * 0.03f;
                                        // Out-of-range values are folded back by one field
                                        // half-width and not clamped.
                                        if (targRun.x < -1.6f) targRun.x += 1.6f;
                                        if (targRun.x > 1.6f) targRun.x -= 1.6f;
                                        if (targRun.y < -1.05f) targRun.y += 1.05f;
                                        if (targRun.y > 1.05f) targRun.y -= 1.05f;

                                        // The second fold is needed because one fold is not always
                                        // enough: z can reach about 2.35, which becomes 1.30 after
                                        // one fold and 0.25 after two.
                                        if (targRun.x < -1.6f) targRun.x += 1.6f;
                                        if (targRun.x > 1.6f) targRun.x -= 1.6f;
                                        if (targRun.y < -1.05f) targRun.y += 1.05f;
                                        if (targRun.y > 1.05f) targRun.y -= 1.05f;

                                        // Pulls the wander point toward GatesAllay. x is averaged
                                        // with 0.8 weight on the wander point: 0.5 and 1.5 give
                                        // 0.95. z is weighted 2:1 toward the doubled wander value.
                                        targRun.x = (targRun.x * 0.8f + GatesAllay.transform.position.x) * 0.5f;
                                        targRun.y = (targRun.y * 2 + GatesAllay.transform.position.z) * 0.333f;
                                    }
                                }
                                else
                                    if (ImChosenByBall && targetBall != null)
                                    {
                                        // Without guard mode, a player chosen by the ball chases
                                        // it at normal speed, with x clamped to ±1.6.
                                        mulspeed = 1f;
                                        targRun.x = targetBall.transform.position.x;
                                        targRun.y = targetBall.transform.position.z;
                                        TargEmotionState = 4; // активный
                                        if (targRun.x < -1.6f) targRun.x = -1.6f;
                                        if (targRun.x > 1.6f) targRun.x = 1.6f;

                                    }
                                    else
                                    {
                                        TargEmotionState = 2; // обычная
                                        // Wandering without guard mode is slower (×0.6), with a
                                        // larger jitter and no pull toward GatesAllay.
                                        mulspeed = 0.6f;
                                        targRun.x += Mathf.Sin((float)OrderIndex * 1.5f + Timer) * (0.4f + (float)(OrderIndex % 5) * 0.44f) +
                                            Mathf.Cos(Timer * 20 + (float)OrderIndex * 4) * 0.08f;
                                        targRun.y += Mathf.Cos((float)OrderIndex * 1.5f + Timer) * (0.4f + (float)(OrderIndex % 5) * 0.48f) +
                                            Mathf.Sin(Timer * 20 + (float)OrderIndex * 4) * 0.08f;
                                        if (targRun.x < -1.6f) targRun.x += 1.6f;
                                        if (targRun.x > 1.6f) targRun.x -= 1.6f;
                                        if (targRun.y < -1.05f) targRun.y += 1.05f;
                                        if (targRun.y > 1.05f) targRun.y -= 1.05f;

                                        if (targRun.x < -1.6f) targRun.x += 1.6f;
                                        if (targRun.x > 1.6f) targRun.x -= 1.6f;
                                        if (targRun.y < -1.05f) targRun.y += 1.05f;
                                        if (targRun.y > 1.05f) targRun.y -= 1.05f;


                                    }
                    }
                    

                        // Burning takes the place of the chosen target, even under a red card:
                        // every 0.15 s it picks a new random point in [−2, 2]² and adds 0.1 to the
                        // speed.
                        if (Burning > 0)
                        {
                            TargEmotionState = 4; // активный
                            BurnPanic += Time.deltaTime;
                            if (BurnPanic > 0.15f)
                            {
                                BurnPanic = 0f;
                                targRand.x = Random.Range(-2f,2f);
                                targRand.y = Random.Range(-2f, 2f);
                            }

                            targRun = targRand;
                            SpeedInCalc += 0.1f;
                        }

                        // On a joined non-master client in a two-player game, the target eases
                        // from last frame's value and does not jump.
                        if(!PhotonNetwork.isMasterClient && PhotonNetwork.connectionStateDetailed == PeerState.Joined && AWE_multiplayer.PlayersCount == 2)
                        {
                            AWE.Flow(ref last.x, targRun.x, 1, 2);
                            AWE.Flow(ref last.y, targRun.y, 1, 2);
                            targRun = last;
                        }

                        // Direction to the target, normalized and then scaled, so each axis step
                        // is in proportion to its share of the path; direction (3, 4) at
                        // SpeedInCalc*mulspeed = 0.5 gives steps of 0.3 and 0.4.
                        Vector2 travel = targRun;
                    travel.x -= CurrPos.x;
                    travel.y -= CurrPos.z;
                    travel.Normalize();
                    travel *= SpeedInCalc * mulspeed;
                    // Each axis moves toward the target by its own step size, which keeps the path
                    // straight.
                    AWE.Fade(ref CurrPos.x, targRun.x, Mathf.Abs(travel.x));
                    AWE.Fade(ref CurrPos.z, targRun.y, Mathf.Abs(travel.y));

                    // Both branches advance the walk phase by the same step size.
                    if (targetBall != null && OrderIndex % 7 == 0)
                        MovementhandsWalk += (Mathf.Abs(travel.x) + Mathf.Abs(travel.y)) * 50f * Time.deltaTime;
                    else
                        MovementhandsWalk += (Mathf.Abs(travel.x) + Mathf.Abs(travel.y)) * 50f * Time.deltaTime;
                    if (MovementhandsWalk >= AWE.PI2) MovementhandsWalk -= AWE.PI2;

                    // Анимация рук при беге
                    if (targetBall != null && OrderIndex % 7 == 0)
                    {
                        // Как боевой замах
                        float bandwidhtzone = 0.5f - (Mathf.Abs(targetBall.transform.position.x - MyTransform.position.x) +
                            Mathf.Abs(targetBall.transform.position.z - MyTransform.position.z));
                        // Arms rise as the ball nears: a Manhattan distance of 0.2 gives 0.3 and
                        // an angle of 126°; at 0.5 or more, only the base 30° remains.
                        if (bandwidhtzone < 0)
                            bandwidhtzone = 0;

                        MyTransform.GetChild(1).localRotation = Quaternion.Euler(0, 0, bandwidhtzone * 320f + 30);
                        MyTransform.GetChild(2).localRotation = Quaternion.Euler(0, 0, -bandwidhtzone * 320f - 30);
                    }
                    else
                    {
                        // A normal run swings the arms ±17° around 28°, with a phase shift between
                        // them.
                        MyTransform.GetChild(1).localRotation = Quaternion.Euler(0, 0, AWE.RADcos(MovementhandsWalk - 1.35f) * 17f + 28);
                        MyTransform.GetChild(2).localRotation = Quaternion.Euler(0, 0, -AWE.RADcos(MovementhandsWalk) * 17f - 28);
                    }

                    // Если под столом
                    if (CurrPos.z < -1.2f) CurrPos.x = MyTransform.position.x;
                    // Below z = −1.2 the x step is dropped, so only z changes.
                    MyTransform.position = CurrPos;

                    // Если бить
                    if (RedCard == 0)
                    {
                        // Punches happen only without a red card.
                        if (OrderIndex % 7 == 0)
                        {
                            // A multiple-of-7 slot tries in 6 of 10 frames (integer 0–9 above 3)
                            // when the ball is no longer fresh from a punch.
                            if (Random.Range(0, 10) > 3 && targetBall != null && targetBall.GetComponent<A_Ball>().HitMeTimer <= 0.75f)
                            {
                                // The ball must be low (y < 0.145) and within 0.047 on both axes.
                                if (targetBall.transform.position.y < 0.145f &&
                                    Mathf.Abs(CurrPos.x - targetBall.transform.position.x) < 0.047f &&
                                    Mathf.Abs(CurrPos.z - targetBall.transform.position.z) < 0.047f)
                                {
                                    float mydir = 0f;
                                    // In guard mode, balls still moving up with Dir.y up to 1 may
                                    // be hit; otherwise only balls that are not rising, or that
                                    // are nearly on the ground.
                                    if ((AWE_trueGlobal.Guard_team1 && tag == "team1") || (AWE_trueGlobal.Guard_team2 && tag == "team2"))
                                        mydir = 1f;

                                    // Burning balls are never hit here.
                                    if (targetBall.GetComponent<A_Ball>().Burning <= 0 && (targetBall.GetComponent<A_Ball>().Dir.y <= mydir || targetBall.transform.position.y < 0.025))
                                    {
                                        // It clears only when |x| > 0.6, sending a high ball
                                        // (height ×2) back toward the field center with a wide
                                        // error.
                                        if (Mathf.Abs(CurrPos.x) > 0.6f)
                                        {
                                            Punch(targetBall, new Vector3(0, 0, 0), Power * 0.8f, AccuracyInCalc + 0.3f, 2f);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The other slots try in 2 of 10 frames, only on a ball with
                            // HitMeTimer exactly 0, on the ground (y < 0.048) and within 0.035 on
                            // both axes.
                            if (targetBall != null && targetBall.GetComponent<A_Ball>().HitMeTimer == 0 && Random.Range(0, 10) > 7 && targetBall.transform.position.y < 0.048f &&
                                    Mathf.Abs(CurrPos.x - targetBall.transform.position.x) < 0.035f &&
                                    Mathf.Abs(CurrPos.z - targetBall.transform.position.z) < 0.035f)
                            {
                                if(Sparta != 0)
                                {
                                    // Under Sparta every hit is a strong shot at Gates.
                                    Punch(targetBall, Gates.transform.position, Power + 0.6f, AccuracyInCalc, 0.7f);
                                }
                                else
                                if (Mathf.Abs((MyTransform.position.x) - Gates.transform.position.x) < 1.06f && Mathf.Abs(MyTransform.position.z) <= 0.85f)
                                {
                                     
                                    // Within 1.06 in x of Gates and inside |z| ≤ 0.85 the player
                                    // shoots at Gates; guard mode trades 0.1 power for 0.17 more
                                    // spread.
                                    if ((AWE_trueGlobal.Guard_team1 && tag == "team1") || (AWE_trueGlobal.Guard_team2 && tag == "team2"))
                                        Punch(targetBall, Gates.transform.position, Power + 0.5f, AccuracyInCalc + 0.22f, 0.7f);
                                    else
                                        Punch(targetBall, Gates.transform.position, Power + 0.6f, AccuracyInCalc + 0.05f, 0.7f);
                                    
                                }
                                else
                                {
                                    // Near the side or end edges (|z| > 0.85 or |x| ≥ 1.39) the
                                    // player clears to the center with a very high lob.
                                    if (Mathf.Abs(MyTransform.position.z) > 0.85f || Mathf.Abs(MyTransform.position.x) >= 1.39f)
                                    {
                                        Punch(targetBall, new Vector3(0, 0, 0), Power * 0.7f, AccuracyInCalc + 0.3f, 3.5f);
                                    }
                                    else
                                    {
                                        // если союзник ближе к мячу, чем я, то бью на него
                                        bool Founded = false;
                                        // Otherwise it passes to the first teammate found that is
                                        // standing, has no red card, is more than 0.3 from Gates
                                        // in x and is closer in x: at 1.2 × 0.8 = 0.96 against my
                                        // 1.0 it passes. The player itself never qualifies, since
                                        // 1.2d < d is false.
                                        foreach (GameObject otherPlayer in GameObject.FindGameObjectsWithTag(tag))
                                        {
                                            // если союзник здоров и на поле, и расстояние меньше
                                            if (otherPlayer.GetComponent<A_PlayerAI>().fly == 0 && otherPlayer.GetComponent<A_PlayerAI>().RedCard == 0)
                                                if (Mathf.Abs(Gates.transform.position.x - otherPlayer.transform.position.x) > 0.3f)  // дистанция 30 см от воротив
                                                    if ((Mathf.Abs(Gates.transform.position.x - otherPlayer.transform.position.x) * 1.2f) <
                                                        Mathf.Abs(Gates.transform.position.x - MyTransform.position.x))
                                                    {
                                                        Punch(targetBall, otherPlayer.transform.position, Power, AccuracyInCalc, 1f);
                                                        Founded = true;
                                                        break;
                                                    }
                                        }

                                        // With no pass target: a ball within 0.05 of the center
                                        // gets a weak, loose shot, and any other ball gets the
                                        // usual shot at Gates.
                                        if (!Founded)
                                        {
                                            if (Mathf.Abs(targetBall.transform.position.x) < 0.05 && Mathf.Abs(targetBall.transform.position.z) < 0.05)
                                                Punch(targetBall, Gates.transform.position, Power * 0.8f, AccuracyInCalc + 0.6f, 0.7f);
                                            else
                                            if ((AWE_trueGlobal.Guard_team1 && tag == "team1") || (AWE_trueGlobal.Guard_team2 && tag == "team2"))
                                                Punch(targetBall, Gates.transform.position, Power + 0.5f, AccuracyInCalc + 0.22f, 0.7f);
                                            else
                                                Punch(targetBall, Gates.transform.position, Power + 0.6f, AccuracyInCalc + 0.05f, 0.7f);
                                        }
                                       
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // With a red card, the player stays in the happy state.
                        TargEmotionState = 1; // OCh
                    }
                    Quaternion rott = MyTransform.rotation;
                    // Writes the quaternion's z part straight from the walk phase, so the body
                    // rocks slightly as it runs.
                    rott.z = AWE.RADcos(MovementhandsWalk) * 0.03f;
                    MyTransform.rotation = rott;
                }
            }


        // Saved for the next frame's scan: true only after a multiple-of-7 slot.
        ImChosenByBall = OrderIndex % 7 == 0;

        // While the team's celebration timer is non-zero, both arms go up with a wobble and this
        // overrides the arm poses set earlier in the frame.
        if ((AWE_trueGlobal.happyTeam1 != 0 && tag == "team1") ||
             (AWE_trueGlobal.happyTeam2 != 0 && tag == "team2"))
        {
            TargEmotionState = 1; // OCh
            // Радость
            MyTransform.GetChild(1).localRotation = Quaternion.Euler(0, 0, AWE.RADcos(OrderIndex + Timer * 60 * AWE.PI2) * 15f + 172f);
            MyTransform.GetChild(2).localRotation = Quaternion.Euler(0, 0, -AWE.RADcos(OrderIndex + Timer * 60 * AWE.PI2) * 15f - 172f);
        }

        // Child 5 copies arm 2's rotation while the red card lasts.
        if (RedCard != 0)
        {
            MyTransform.GetChild(5).localRotation = MyTransform.GetChild(2).localRotation;
        }

        // The Sparta props face the ball: the x scale is +1 when targetX is left of the player,
        // and the arm props switch sides to match.
        if (Sparta != 0)
        {
            if (targetX < MyTransform.position.x)
            {
                MyTransform.GetChild(6).localScale = MyTransform.GetChild(7).localScale = MyTransform.GetChild(8).localScale = new Vector3(1f, 1f, 1f);
                MyTransform.GetChild(7).position = MyTransform.GetChild(2).position;
                MyTransform.GetChild(7).localRotation = MyTransform.GetChild(2).localRotation;
                MyTransform.GetChild(8).position = MyTransform.GetChild(1).position;
                MyTransform.GetChild(8).localRotation = MyTransform.GetChild(1).localRotation;
            }
            else
            {
                MyTransform.GetChild(6).localScale = MyTransform.GetChild(7).localScale = MyTransform.GetChild(8).localScale = new Vector3(-1f, 1f, 1f);
                MyTransform.GetChild(7).position = MyTransform.GetChild(1).position;
                MyTransform.GetChild(7).localRotation = MyTransform.GetChild(1).localRotation;
                MyTransform.GetChild(8).position = MyTransform.GetChild(2).position;
                MyTransform.GetChild(8).localRotation = MyTransform.GetChild(2).localRotation;
            }

        }

        // Eye materials change at most every 0.5 s, and only when the team uses the default eyes
        // on planet 0.
        EmotionChanger += Time.deltaTime;
        if (EmotionChanger > 0.5f)
        {
            EmotionChanger -= 0.5f;
            if (tag == "team1")
            {
                if (AWE_trueGlobal.eyeSelectedTeam1 == -1)
                    if (CurrEmotionState != TargEmotionState && AWE_trueGlobal.PlanetSelectedInSpace == 0)
                    {
                        CurrEmotionState = TargEmotionState;
                        if (CurrEmotionState == 1) MyTransform.GetChild(0).renderer.material = EyesHappy;
                        else
                            if (CurrEmotionState == 2) MyTransform.GetChild(0).renderer.material = EyesNormal;
                        else
                                if (CurrEmotionState == 3) MyTransform.GetChild(0).renderer.material = EyesFall;
                        else
                            MyTransform.GetChild(0).renderer.material = EyesPlaying;
                    }
            }
            else
            {
                if (AWE_trueGlobal.eyeSelectedTeam2 == -1)
                    if (CurrEmotionState != TargEmotionState && AWE_trueGlobal.PlanetSelectedInSpace == 0)
                    {
                        CurrEmotionState = TargEmotionState;
                        if (CurrEmotionState == 1) MyTransform.GetChild(0).renderer.material = EyesHappy;
                        else
                            if (CurrEmotionState == 2) MyTransform.GetChild(0).renderer.material = EyesNormal;
                        else
                                if (CurrEmotionState == 3) MyTransform.GetChild(0).renderer.material = EyesFall;
                        else
                            MyTransform.GetChild(0).renderer.material = EyesPlaying;
                    }
            }


        }


        if (Sparta != 0)
            SpartansCount++;

        // Each Update takes the next slot. When all 14 slots of a cycle had Sparta active,
        // achievement 10 is granted once and gives one ability point. The counters then reset for
        // the next cycle.
        OrderIndex++;
        if (OrderIndex == 14)
        {
            OrderIndex = 0;
            if (SpartansCount == 14)
                if (!AWE.AchivesGained[10])
                {
                    AWE_trueGlobal.OpenedAbilPoints++;
                    AWE.GainAhive(10);
                }
            SpartansCount = 0;
            SpartanIndexTeam1 = 0;
            SpartanIndexTeam2 = 0;
        }



        // Drops this frame's speed and accuracy bonuses, so the effects must re-apply them every
        // frame.
        SpeedInCalc = Speed;
        AccuracyInCalc = Accuracy;

        dstToChoosed = 500f;

        // Greenlight sits just above the floor under the player and is shown only while the player
        // is not in a fly state.
        if (Greenlight != null)
        {
        GreenLpos = MyTransform.position;
        GreenLpos.y = 0.025f;
        GreenLTrans.position = GreenLpos;
        Greenlight.SetActive(fly == 0);
        }
    }
}
