/*
 * Sets up a match scene and runs its ambient effects. On start it picks one stadium object and one
 * sky and floor look from the planet chosen in AWE_trueGlobal, and destroys the others. Other code
 * asks for a punch sound through the static Punch_Sound, which only stores a flag and a position;
 * Update plays it. Each frame the score text is refreshed, a Publica clip plays on a timer, and on
 * planet 3 a material's texture scrolls.
 */
using UnityEngine;

public class AWE_coreCalc : MonoBehaviour
{
    public GameObject[] StadionChange = new GameObject[4];
    public GameObject SkyDom, SkyDomSpace;
    public Material SkyDomMat;
    public Texture[] PoleTex = new Texture[5];

    public AudioClip[] Publica = new AudioClip[4];


    /// <summary>
    /// Because it is static, the countdown is not reset when a new instance starts. The first clip
    /// plays about one second after the first start, and one plays every 20 seconds after that.
    /// </summary>
    static float publicActivationTimer = 1f;
    public GUIText pointsOut;

    public AudioClip[] PunchSound = new AudioClip[4];
    /// <summary>
    /// Callers in the same frame share one flag, so several calls give one sound, played at the
    /// last position passed.
    /// </summary>
    public static void Punch_Sound(Vector3 poos)
    {
        SoundP = true;
        Where = poos;
    }
    static bool SoundP = false;
    static Vector3 Where;

    public Material GrassChange, TRONstyle;
    Vector2 ofsAnimTron = new Vector2();

    void GenRandomLevel()
    {
        // The integer Range excludes its upper bound, so a planet-0 match gets stadium 0, 1 or 2.
        // Planets 1 to 3 map to stadiums 3 to 5.
        int stadium = UnityEngine.Random.Range(0, 3);
        if (AWE_trueGlobal.PlanetSelectedInSpace == 1)
            stadium = 3;
        else
        if (AWE_trueGlobal.PlanetSelectedInSpace == 2)
            stadium = 4;
        else
        if (AWE_trueGlobal.PlanetSelectedInSpace == 3)
            stadium = 5;

        // Every stadium except the chosen one is destroyed, and the chosen one is activated at the
        // end.
        if (stadium != 0)
            Destroy(StadionChange[0]);
        if (stadium != 1)
            Destroy(StadionChange[1]);
        if (stadium != 2)
            Destroy(StadionChange[2]);
        if (stadium != 3)
            Destroy(StadionChange[3]);
        if (stadium != 4)
            Destroy(StadionChange[4]);
        if (stadium != 5)
            Destroy(StadionChange[5]);

        if (AWE_trueGlobal.PlanetSelectedInSpace == 0)
        {
            // Only the results 18 and 19 pass, so PoleTex[1] is used 2 times in 20, or 10%.
            if (Random.Range(0, 20) > 17)
                GrassChange.mainTexture = PoleTex[1];
            else
                GrassChange.mainTexture = PoleTex[0];

            Destroy(SkyDomSpace);
            Camera.mainCamera.GetComponent<CameraAlign>().SkyDome = SkyDom;
            // The random index 0 to 3 gives an offset of 0, 0.25, 0.5 or 0.75, which selects one
            // quarter of the sky texture.
            SkyDomMat.mainTextureOffset = new Vector2(0,Random.Range(0,4) * 0.25f);
        }
        else
        if (AWE_trueGlobal.PlanetSelectedInSpace == 1)
        {
            GrassChange.mainTexture = PoleTex[2];
            Destroy(SkyDom);
            Destroy(SkyDomSpace.transform.GetChild(1).gameObject);
            Camera.mainCamera.GetComponent<CameraAlign>().SkyDome = SkyDomSpace;
            SkyDomMat.mainTextureOffset = new Vector2(0, 0);
        }
        else
            if (AWE_trueGlobal.PlanetSelectedInSpace == 2)
            {
                GrassChange.mainTexture = PoleTex[3];
                Destroy(SkyDom);
                Destroy(SkyDomSpace.transform.GetChild(0).gameObject);
                Destroy(SkyDomSpace.transform.GetChild(1).gameObject);
                Camera.mainCamera.GetComponent<CameraAlign>().SkyDome = SkyDomSpace;
                SkyDomMat.mainTextureOffset = new Vector2(0, 0);
            }
            else
                if (AWE_trueGlobal.PlanetSelectedInSpace == 3)
                {
                    GrassChange.mainTexture = PoleTex[4];
                    Destroy(SkyDom);
                    Destroy(SkyDomSpace.transform.GetChild(0).gameObject);
                    Camera.mainCamera.GetComponent<CameraAlign>().SkyDome = SkyDomSpace;
                    SkyDomMat.mainTextureOffset = new Vector2(0, 0);
                }


        StadionChange[stadium].SetActive(true);
    }

    void Start()
    {
        GenRandomLevel();
    }

    void Update()
    {
        if (SoundP)
        {
            SoundP = false;
            AudioSource.PlayClipAtPoint(PunchSound[Random.Range(0, 4)], Where);

        }
        if (AWE_trueGlobal.PlanetSelectedInSpace == 3)
        {
            // At 0.5 per second the offset wraps at 1, so the loop repeats every 2 seconds.
            ofsAnimTron.x += 0.5f * Time.deltaTime;
            if (ofsAnimTron.x > 1.0f)
                ofsAnimTron.x -= 1.0f;

            TRONstyle.mainTextureOffset = ofsAnimTron;
        }
    }

    void FixedUpdate()
    {
        pointsOut.text = AWE_trueGlobal.team1_points.ToString() + ":" + AWE_trueGlobal.team2_points.ToString();
        // Inside FixedUpdate, deltaTime returns the fixed timestep.
        publicActivationTimer -= Time.deltaTime;
        if (publicActivationTimer < 0f)
        {
            publicActivationTimer = 20f;
            AudioSource.PlayClipAtPoint(Publica[Random.Range(0, 4)], Vector3.zero, 0.46f);
        }

    }
}
