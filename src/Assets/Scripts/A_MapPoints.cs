/*
 * Sets up and drives 60 level-point buttons named "A_Levelpoint"+index on a set of planets. With
 * MapMenuMode 0, Awake gives each point the texture for its LevelsGRID state, enables only points
 * whose state is neither 0 nor 5, and selects the highest such index and its planet. In any other
 * mode it hides every "MapPoint"-tagged point and destroys its own object. Each frame Update
 * applies a pending unlock, hides all points while a listed window is open, and otherwise shows
 * points by height and handles clicks. It also eases the selected planet's rotation toward angles
 * taken from the target point's local position.
 */
using UnityEngine;

public class A_MapPoints:MonoBehaviour
{
	
	public Texture[]states = new Texture[10];
	private static Color DesCol = new Color(0.5f,0.5f,0.5f,0.5f);
	
	public static int   PointSelected = 0;
	public GameObject[]Planets        = new GameObject[4];
	public static GameObject targObj = null;

	public AWE_window STORE_WIN;
	public AWE_window GARDER_WIN;
	public AWE_window ACHIVE_WIN;
    public AWE_window ABIL_WIN;
	public AWE_window CONFIRM_WIN;
	public AWE_window MONTEZ_WIN;
    public AWE_window NotAllAbilsUsedWin;

	private float RotPlanet   = 0;
	private float RotPlanetRAD = 0;
	private float XRotPlanet   = -90;
	private float XRotPlanetRAD = -AWE.PI05;
	/// <summary>
	/// -1 means no unlock is pending; any other value is a level index that Update unlocks once and
	/// then sets back to -1.
	/// </summary>
	public static int UpdatePoints = -1;

	void  Awake()
	{
		if(AWE_trueGlobal.MapMenuMode==0)
		{
			// Initiate map points visuals
			GameObject levelPoint;
			int i;
			// Every object from A_Levelpoint0 to A_Levelpoint59 must exist, and each LevelsGRID
			// value must index into states (0..9).
			for(i=0;i<60;i++)
			{
				levelPoint = GameObject.Find("A_Levelpoint"+i);
			
				// The loop runs upward, so the last open point, the one with the highest index,
				// stays selected.
				if(AWE_trueGlobal.LevelsGRID[i]!=0 && AWE_trueGlobal.LevelsGRID[i]!=5)
				{
					// Select last level
					PointSelected = i;
					
					AWE_trueGlobal.PlanetSelectedInSpace = 0;
					// Index to planet: 0-29 gives 0, 30-39 gives 1, 40-49 gives 2, 50-59 gives 3;
					// for example, 42 gives planet 2.
					if(i>=30){AWE_trueGlobal.PlanetSelectedInSpace = 1;}
					if(i>=40){AWE_trueGlobal.PlanetSelectedInSpace = 2;}
					if(i>=50){AWE_trueGlobal.PlanetSelectedInSpace = 3;}
				}		
				
				// Disable text
				levelPoint.transform.GetChild(1).gameObject.SetActive(false);

				// Set texture to point
				levelPoint.transform.GetChild(0).guiTexture.texture = states[AWE_trueGlobal.LevelsGRID[i]];
			
				// Difine if points are enabled or not
				levelPoint.transform.GetChild(0).GetComponent<AWE_guiProc_button>().Enabled = ! (AWE_trueGlobal.LevelsGRID[i]==0 || AWE_trueGlobal.LevelsGRID[i]==5);
				levelPoint.transform.GetChild(0).GetComponent<AWE_guiProc_button>().SelfUpdateEveryFrame = true;
				levelPoint.transform.GetChild(0).GetComponent<AWE_guiProc_button>().AttachedToObject = levelPoint;
				levelPoint.transform.GetChild(0).GetComponent<AWE_gui>().SetVisible(false);            
			}
			
			// Select gameobject
			targObj = GameObject.Find("A_Levelpoint"+PointSelected);
			
		}
		else
		{
			// Initiate map points visuals
			foreach(GameObject Level in GameObject.FindGameObjectsWithTag("MapPoint"))
			{
				// Disable visibility of point
				Level.transform.GetChild(0).GetComponent<AWE_gui>().SetVisible(false);
				
				// Disable self update every frame
				Level.transform.GetChild(0).GetComponent<AWE_guiProc_button>().SelfUpdateEveryFrame = false;
				
				// Attach button to point object
				Level.transform.GetChild(0).GetComponent<AWE_guiProc_button>().AttachedToObject = Level;
				
				// Dissable description
				Level.transform.GetChild(1).gameObject.SetActive(false);
			}
			
			// Disable own
			Destroy(gameObject);
		}

	}





	void  Update()
	{
		if(UpdatePoints!=-1)
		{
		  GameObject Updated = GameObject.Find("A_Levelpoint"+UpdatePoints);
		  Updated.transform.GetChild(0).guiTexture.texture = states[1];
		  Updated.transform.GetChild(0).GetComponent<AWE_guiProc_button>().Enabled = true;
		  targObj = Updated;

		  UpdatePoints = -1;
		}



		// Returns early, so while a window is open no clicks are read and no planet turns.
		if(STORE_WIN.isVisible || ACHIVE_WIN.isVisible ||  ABIL_WIN.isVisible || CONFIRM_WIN.isVisible || GARDER_WIN.isVisible || NotAllAbilsUsedWin.isVisible)
		{
			foreach(GameObject Level in GameObject.FindGameObjectsWithTag("MapPoint"))
			{
				Level.transform.GetChild(0).GetComponent<AWE_gui>().SetVisible(false);
			}
			return;
		}

	    var selectedPoint = GameObject.Find("A_Levelpoint"+PointSelected);
	    selectedPoint.transform.GetChild(0).GetComponent<AWE_gui>().OriginalColor.r =
		selectedPoint.transform.GetChild(0).GetComponent<AWE_gui>().OriginalColor.b = 0.5f;
		
		bool isVisible = false;
		for(int i=0;i<60;i++)
			{
				var   levelPoint = GameObject.Find("A_Levelpoint"+i);
				if(levelPoint.transform.position.y >= 0.1f)
				{
					isVisible = true;
				}
				else
				{
					isVisible = false;
				}

			    levelPoint.transform.GetChild(0).GetComponent<AWE_guiProc_button>().SetVisible(isVisible);
				if(isVisible)
				{
			    // Every visible point goes back to grey each frame, and the target is tinted blue
			    // after the loop, so only the target keeps the highlight.
			    levelPoint.transform.GetChild(0).GetComponent<AWE_gui>().OriginalColor = DesCol;
				}
				if(levelPoint.transform.GetChild(0).GetComponent<AWE_guiProc_button>().Action)
				{
					PointSelected = i;
					targObj = levelPoint;
					// Same mapping as in Awake: 35/10-2=1 and 42/10-2=2, while any i below 30
					// gives 0.
					AWE_trueGlobal.PlanetSelectedInSpace = i < 30 ? 0 : i/10 - 2;
				}
			}

		// A is the target's angle in its local XY plane; AngularFlow_RAD moves RotPlanetRAD toward
		// it gradually, not in one step.
		var  A = AWE.GetAngle2D(0,0,targObj.transform.localPosition.x,targObj.transform.localPosition.y);

        targObj.transform.GetChild(0).GetComponent<AWE_gui>().OriginalColor.r =  0.3f;
        targObj.transform.GetChild(0).GetComponent<AWE_gui>().OriginalColor.g =  0.5f;
        targObj.transform.GetChild(0).GetComponent<AWE_gui>().OriginalColor.b =  0.8f;
		
		
		AWE.AngularFlow_RAD(ref RotPlanetRAD,A,1,2);

		// X
		var PointToCenter = new Vector2(targObj.transform.localPosition.x,targObj.transform.localPosition.y);
		
		var distance = AWE.FindDistance2D(PointToCenter,new Vector2(0,0));
		// Angle between the target's radial distance in XY and its local z; it drives the tilt
		// about X.
		var XAngle = AWE.GetAngle2D(0,0,distance,targObj.transform.localPosition.z);
		AWE.AngularFlow_RAD(ref XRotPlanetRAD,XAngle,1,2);
	
		// Convert radians to degrees
		RotPlanet = RotPlanetRAD/AWE.PI*180;
		XRotPlanet = XRotPlanetRAD/AWE.PI*180;
		
	    // With the starting XRotPlanet of -90, the X angle starts at 0. Only the planet at
	    // PlanetSelectedInSpace is rotated.
	    Planets[AWE_trueGlobal.PlanetSelectedInSpace].transform.rotation = Quaternion.Euler(
		XRotPlanet+90,
		0,
		180+RotPlanet);
		
	}


}
