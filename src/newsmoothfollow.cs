/*
 * Sets up a driving level and then drives the main camera. Awake reads the day's level number and
 * moves up to three passenger, pick-up and destination markers onto that level's preset points. It
 * then spawns the chosen vehicle at a start pose and begins an eight-second intro, after which
 * SkipIt restarts the timer and sets showbtns, which multitouch mirrors to show the driving
 * buttons. Each frame, Update picks a chase view or a parented in-cab view from
 * JControlledCar.camview, and OnGUI draws the remaining time as mm:ss while showbtns is set.
 */
using System;
using UnityEngine;
using System.Collections;

public class newsmoothfollow : MonoBehaviour
{
    public static int totalLoadCount;

	public Transform Player1;

	public Vector3 relCameraPos;
    private float relCameraPosMag;
    private Vector3 newPos;

    private int camviewvalue;
    private Vector3 camview1;

    private Vector3 driverposition;
    private Quaternion driverot;

    private GameObject truck;
    private string selectedtruck;

	private GameObject playerpos;
	private float distance = 22f;
	private float height = 7f;
	public float heightDamping = 2f;
	public float rotationDamping = 3f;
	public float smooth1 = 6;
    public string[] loads;

    public static bool showbtns;

    private GameObject driver1;

	private GameObject intropos;
	private GUIStyle myStyle = new GUIStyle();
	private GameObject camAnimpose1;
	private Vector3 cam1AnimPos;

	public static bool isnotReset = true;
	
	private GameObject intro;
	private GameObject cam1;
	private GameObject cam2;
	private GameObject drivertex;

	private bool isintro = false;
	public static float angle = 176;

    public GameObject[] playerPoses;

    public static int levelNum;
    public int numberOfPassingersToLoad;

    public GameObject[] pickUpPointsPoint1;
    public GameObject[] pickUpPointsPoint2;
    public GameObject [] pickUpPointsPoint3;

    public GameObject [] pickUpPassinger1;
    public GameObject [] pickUpPassinger2;
    public GameObject[] pickUpPassinger3;
    
    public GameObject[] dropingPointsPlyer1;
    public GameObject[] dropingPointsPlyer2;
    public GameObject[] dropingPointsPlyer3;

    public GameObject passinger1;
    public GameObject passinger2;
    public GameObject passinger3;

    public GameObject pickUpPoint1;
    public GameObject pickUpPoint2;
    public GameObject pickUpPoint3;

    public GameObject destination1;
    public GameObject destination2;
    public GameObject destination3;

    public static float startTime;
    public static float restSeconds;
    public static int roundedRestSeconds;
    private int displaySeconds;
    private int displayMinutes;
    private int countDownSeconds;
    private string text;
    private float waittime;
    private Font myFont;

    private void Awake()	
	{
        // The key is "CurbtnDay" followed by the stored "CurbtnDayText" string. A missing key
        // yields 0, which the check below turns into day 1.
        car_selection.LEVELNUMBER = PlayerPrefs.GetInt("CurbtnDay" + PlayerPrefs.GetString("CurbtnDayText"));
        if (car_selection.LEVELNUMBER > 5)
        {
            // Integer Random.Range excludes its upper bound, so any stored level above 5 becomes 3
            // or 4 at random.
            car_selection.LEVELNUMBER = UnityEngine.Random.Range(3, 5);
            Debug.Log(car_selection.LEVELNUMBER + "lname in car selection");
            Debug.Log(car_selection.LEVELNUMBER + "level number in random");
        }
        Debug.Log(car_selection.LEVELNUMBER + " carselection level");
        if (!PlayerPrefs.HasKey(gameEnum.LevelsUnlocked))
        {
            PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 0);
        }
        // Turns the unset value 0 into day 1 so that the first branch below runs.
        if (car_selection.LEVELNUMBER == 0)
        {
            car_selection.LEVELNUMBER = 1;
        }
        print(car_selection.LEVELNUMBER + " level num for chekcing");

        // The branch is chosen from the adjusted LEVELNUMBER. Day 1 uses index 0 and only the first
        // set, day 2 places two sets, and 3 or more places all three.
        if (car_selection.LEVELNUMBER == 1)
        {
            Debug.Log("in 1 "+ car_selection.LEVELNUMBER);
            passinger1.transform.position = pickUpPassinger1[0].transform.position;
            passinger1.transform.rotation = pickUpPassinger1[0].transform.rotation;

            pickUpPoint1.transform.position = pickUpPointsPoint1[0].transform.position;
            pickUpPoint1.transform.rotation = pickUpPointsPoint1[0].transform.rotation;

            destination1.transform.position = dropingPointsPlyer1[0].transform.position;
            destination1.transform.rotation = dropingPointsPlyer1[0].transform.rotation;
        }
        else if (car_selection.LEVELNUMBER == 2)
        {
            Debug.Log("in 2 "+ car_selection.LEVELNUMBER);
            // The index is LEVELNUMBER - 1, so day 2 reads element 1 of each of the six arrays
            // used here.
            passinger1.transform.position = pickUpPassinger1[car_selection.LEVELNUMBER -1].transform.position;
            passinger1.transform.rotation = pickUpPassinger1[car_selection.LEVELNUMBER - 1].transform.rotation;

            pickUpPoint1.transform.position = pickUpPointsPoint1[car_selection.LEVELNUMBER - 1].transform.position;
            pickUpPoint1.transform.rotation = pickUpPointsPoint1[car_selection.LEVELNUMBER - 1].transform.rotation;

            destination1.transform.position = dropingPointsPlyer1[car_selection.LEVELNUMBER - 1].transform.position;
            destination1.transform.rotation = dropingPointsPlyer1[car_selection.LEVELNUMBER - 1].transform.rotation;



            passinger2.transform.position = pickUpPassinger2[car_selection.LEVELNUMBER - 1].transform.position;
            passinger2.transform.rotation = pickUpPassinger2[car_selection.LEVELNUMBER - 1].transform.rotation;

            pickUpPoint2.transform.position = pickUpPointsPoint2[car_selection.LEVELNUMBER - 1].transform.position;
            pickUpPoint2.transform.rotation = pickUpPointsPoint2[car_selection.LEVELNUMBER - 1].transform.rotation;

            destination2.transform.position = dropingPointsPlyer2[car_selection.LEVELNUMBER - 1].transform.position;
            destination2.transform.rotation = dropingPointsPlyer2[car_selection.LEVELNUMBER - 1].transform.rotation;
        }
        else if (car_selection.LEVELNUMBER >= 3)
        {
            Debug.Log("in 3 " + car_selection.LEVELNUMBER);
            // With LEVELNUMBER 4, all nine arrays are read at index 3. Level 5 reaches index 4, so
            // each array needs five elements or the lookup throws.
            passinger1.transform.position = pickUpPassinger1[car_selection.LEVELNUMBER - 1].transform.position;
            passinger1.transform.rotation = pickUpPassinger1[car_selection.LEVELNUMBER - 1].transform.rotation;                       

            pickUpPoint1.transform.position = pickUpPointsPoint1[car_selection.LEVELNUMBER - 1].transform.position;
            pickUpPoint1.transform.rotation = pickUpPointsPoint1[car_selection.LEVELNUMBER - 1].transform.rotation;

            destination1.transform.position = dropingPointsPlyer1[car_selection.LEVELNUMBER - 1].transform.position;
            destination1.transform.rotation = dropingPointsPlyer1[car_selection.LEVELNUMBER - 1].transform.rotation;



            passinger2.transform.position = pickUpPassinger2[car_selection.LEVELNUMBER - 1].transform.position;
            passinger2.transform.rotation = pickUpPassinger2[car_selection.LEVELNUMBER - 1].transform.rotation;

            pickUpPoint2.transform.position = pickUpPointsPoint2[car_selection.LEVELNUMBER - 1].transform.position;
            pickUpPoint2.transform.rotation = pickUpPointsPoint2[car_selection.LEVELNUMBER - 1].transform.rotation;

            destination2.transform.position = dropingPointsPlyer2[car_selection.LEVELNUMBER - 1].transform.position;
            destination2.transform.rotation = dropingPointsPlyer2[car_selection.LEVELNUMBER - 1].transform.rotation;


            passinger3.transform.position = pickUpPassinger3[car_selection.LEVELNUMBER - 1].transform.position;
            passinger3.transform.rotation = pickUpPassinger3[car_selection.LEVELNUMBER - 1].transform.rotation;

            pickUpPoint3.transform.position = pickUpPointsPoint3[car_selection.LEVELNUMBER - 1].transform.position;
            pickUpPoint3.transform.rotation = pickUpPointsPoint3[car_selection.LEVELNUMBER - 1].transform.rotation;

            destination3.transform.position = dropingPointsPlyer3[car_selection.LEVELNUMBER - 1].transform.position;
            destination3.transform.rotation = dropingPointsPlyer3[car_selection.LEVELNUMBER - 1].transform.rotation;
        }

		showbtns = false;
		intropos = GameObject.Find("Introcam");
		// Starts the intro. isintro stays true for 8 seconds, and during that time Update glides
		// the camera toward Introcam.
		StartCoroutine(wait1(8));


		string s = Application.loadedLevelName;
		// Substring(5) throws if the loaded scene name has fewer than five characters.
		string s1 = s.Substring (5); 
        levelNum = car_selection.LEVELNUMBER;

            // Unlike the marker arrays, the start pose is indexed by levelNum itself, so day 1
            // uses playerPoses[1].
            playerpos = playerPoses[levelNum];


		selectedtruck = selectedBikeData.selectedbike;
		if(selectedtruck ==null)
		{
			// With no stored choice, the prefab named "Bus1" is spawned.
			selectedtruck = "Bus1";
		}
		// selectedtruck must match the name of a prefab in a Resources folder for Resources.Load
		// to return something to instantiate.
		truck = (GameObject)Instantiate (Resources.Load (selectedtruck));
		truck.transform.position = playerpos.transform.position;
		truck.transform.rotation = playerpos.transform.rotation;
		// The follow target is found by the scene name "truck", not taken from the instantiated
		// object. GameObject.Find returns null when no object has that name, and the .transform
		// access then throws.
		Player1 = GameObject.Find ("truck").transform;
		

		myFont = Resources.Load("ALLSTAR4_2") as Font;
		driver1 = GameObject.Find("Driverposition1");


		angle = 180;
		// The help popups fade in and out only when JControlledCar.currentlevel is 1.
		if (JControlledCar.currentlevel == 1) {
			StartCoroutine (waitToRemoveHelp());
		}
		intro = GameObject.Find("Introcam");
		cam1 = GameObject.Find("Camview2pos");
		cam2 = GameObject.Find ("Driverposition");
		drivertex = GameObject.Find("driver");
		// The driver overlay covers the whole screen and stays hidden until camview 2 turns it on
		// in Update.
		drivertex.guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		drivertex.gameObject.SetActive(false);
	}

	private void Start()
	{
		camAnimpose1 = GameObject.Find ("cam1");
	}
	private IEnumerator waitToRemoveHelp()
	{
		yield return new WaitForSeconds (2f);
		// Both tweens of each pair start right after the 2 s wait. The fade-in runs from 1 s to 2
		// s and the fade-out from 5 s to 6 s, so each element is fully shown for about 3 s.
		iTween.FadeTo (JControlledCar.HelpPop.gameObject, iTween.Hash ("alpha", 1, "time", 1, "delay", 1, "easetype", "easeincubic"));
		iTween.FadeTo (JControlledCar.HelpPop.gameObject, iTween.Hash ("alpha", 0, "time", 1, "delay", 5, "easetype", "easeincubic"));	

		iTween.FadeTo (JControlledCar.instructions.gameObject, iTween.Hash ("alpha", 1, "time", 1, "delay", 1, "easetype", "easeincubic"));
		iTween.FadeTo (JControlledCar.instructions.gameObject, iTween.Hash ("alpha", 0, "time", 1, "delay", 5, "easetype", "easeincubic"));	
	}
	
	/// <summary>
	/// Keeps isintro true for sec seconds, then switches to the chase view and calls SkipIt.
	/// </summary>
	private IEnumerator wait1(float sec)
	{
		isintro = true;
		yield return new WaitForSeconds(sec);
		isintro = false;
        JControlledCar.camview = 1;
        SkipIt();
	}

	/// <summary>
	/// It is static so it can be called without an instance. It moves the countdown base time to
	/// now, sets the timer-started flag, and sets showbtns, which reveals the touch controls and
	/// the OnGUI clock.
	/// </summary>
	public static void SkipIt()
	{
		JControlledCar.camview = 1;
		ResetTimer();
		timerClass.timeStarted = true;
		if (!timerClass.timeStarted)
		{
		}
		showbtns = true;
		JControlledCar.isskip = false;
	}

	/// <summary>
	/// Aims at the cam1 object with a narrow 15-degree field of view; SwitchCamera restores the
	/// truck target and 50 degrees. camAnimpose1 is only set in Start, so a call before Start
	/// throws.
	/// </summary>
	public void checkCam()
    {
		Player1 = camAnimpose1.transform;
		camera.fieldOfView = 15;
	}
    
    
    
	public void SwitchCamera()
    {
		Player1 = GameObject.Find ("truck").transform;
		camera.fieldOfView = 50;

	}

	private void Update()
    {

		// Chase view: the camera is unparented first so that Cam's world-space positioning is not
		// carried along by the cab parent left over from view 2.
		if (JControlledCar.camview == 1)
        {
			transform.parent = null;
            Cam();
			drivertex.SetActive(false);	
		}

		if (JControlledCar.camview == 2)
        {
            // In-cab view: the camera snaps to Driverposition and is parented to it, so it moves
            // with the vehicle with no per-frame math.
            transform.position = cam2.transform.position;
			transform.parent = cam2.transform;
			drivertex.SetActive(true);
		}

		if (isintro)
        {
			// A factor of Time.deltaTime closes about 1/60 of the remaining gap per frame at 60
			// fps, so the approach slows as the camera nears Introcam.
			transform.position = Vector3.Lerp(transform.position, intro.transform.position, 1f * Time.deltaTime);
			transform.LookAt(Player1.transform);
		}
	}


    /// <summary>
    /// Stores the given point in newPos and returns true in every case.
    /// </summary>
    private bool ViewingPosCheck(Vector3 checkPos)
    {

        newPos = checkPos;
        return true;

    }

    /// <summary>
    /// Turns toward Player1 by smooth1 * deltaTime of the remaining rotation each frame. At 60 fps
    /// with smooth1 at 6, that is 10% per frame.
    /// </summary>
    private void SmoothLookAt()
    {
        Vector3 relPlayerPososition = Player1.position - transform.position;
        Quaternion lookAtRotation = Quaternion.LookRotation(relPlayerPososition, Vector3.up);
        transform.rotation = Quaternion.Lerp(transform.rotation, 
                                    lookAtRotation, 
                                    smooth1 * Time.deltaTime);
    }

	private void OnGUI()
	{
        myStyle.font = myFont;
        myStyle.normal.textColor = Color.white;
        myStyle.fontSize = 20;
        if (showbtns)
        {
            // restSeconds is countDownSeconds minus the time elapsed since ResetTimer set
            // startTime.
            restSeconds = countDownSeconds - (Time.time - startTime);
            if(restSeconds == 60)
            {
                print("One Minute Left");
            }
            if(restSeconds == 0)
            {
            }

          // Trace: 59.6 rounds up to 60, giving 01:00. -5.5 rounds to -5, and Abs turns the
          // negative remainder and quotient into 00:05.
          roundedRestSeconds = Mathf.CeilToInt(restSeconds);
            displaySeconds = Math.Abs(roundedRestSeconds % 60);
            displayMinutes = Math.Abs(roundedRestSeconds / 60);
            text = string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);
            GUI.Label(new Rect(Screen.width / 2, Screen.height / 20, Screen.width / 3, Screen.height / 3), text, myStyle);
        }

    }
	public static void ResetTimer()
    {
		startTime = Time.time;
	}


	private void Cam()
    {
		// Unity's overloaded bool check also treats destroyed objects as missing, so with no
		// target the camera stays where it is.
		if (!Player1)
        {
			return;
		}
		
		// With angle 180 the wanted yaw faces away from the target's heading. Subtracting forward
		// * distance below therefore places the camera 22 units along the target's own forward
		// axis, at the target's height plus 7.
		float wantedRotationAngle = Player1.eulerAngles.y - angle;
		float wantedHeight = Player1.position.y + height;

        float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;

        // LerpAngle takes the short way across 0/360; from 350 toward 10 it passes 0 rather than
        // turning back through 180. Each frame covers rotationDamping * deltaTime of the gap,
        // which is 5% at 60 fps with the default of 3.
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		transform.position = Player1.position;
		transform.position -= currentRotation * Vector3.forward * distance;
        // x and z come from the orbit offset, but y is replaced by the damped height, so vertical
        // motion lags behind the target.
        transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
        transform.LookAt(Player1);
		
	}
}
