/*
 * Runs the main menu. Start shows ads, tweens the title objects in, counts visits in showedtimes,
 * sizes the two GUITexture buttons to the screen and slides them in through ShowMenu. Releasing
 * the mouse over play opens the Loading scene for TruckSelection, and over settings opens
 * settingsnew. Clicking a play1-tagged collider opens JCarSel.
 */
using UnityEngine;

public class JMenu : MonoBehaviour {
	public GameObject taxi , crazy, city, ttaxi, titleboard;
	GUITexture settings_Btn , play_btn;
	public Transform targetPoint;
	public float smooth;
	Vector3 newPosition;
	Vector3 positionA , positionB;
	
	GameObject pos1 , pos2;
	Vector3 playBtn_Pos = new Vector3(0.69f , 0.25f  , 0.0168457f);
	Vector3 setting_pos = new Vector3(0.69f , 0.11f , 0.1455994f);
    /// <summary>
    /// Shared with BgSounds: it stays true while a background track object exists, so only one gets
    /// created.
    /// </summary>
    public static bool bgPlaying;
	
	GUITexture storeGui;
	Vector3 storeGUiPos = new Vector3(0.93f , 1f , 1f);
	
	float buildTexPageWidth = 1280;
	float buildTexPageHeight = 720;
	public static int showedtimes = 0;
	
	void GuiTextureSizer(GUITexture guitextureName , int textureWidth , int textureHeight)
	{
		// Scales pixel size by the screen-to-1280x720 ratio. For example, 128 px wide on a 1920 px
		// screen gives 1920*(128/1280)=192.
		guitextureName.pixelInset = new Rect( 0f, 0f, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
	}
	
	
	void Start ()
	{
		
		
		IntegerAdsManager.Instance.ShowPopupAd(GameState.MENU);
		
		iTween.ScaleTo(taxi.gameObject, iTween.Hash("x" , 14.99772 , "y" , 14.99773 , "time" , 1f  , "delay" , 0 , "easetype" , "easeInStrong"));
		iTween.MoveFrom(crazy.gameObject , iTween.Hash( "x" , 56.58579,  "z" , 252.8192 , "time" , 1f , "delay" , 0.4 , "easetype" , "easeInStrong"));
		iTween.MoveFrom(city.gameObject , iTween.Hash( "x" , 56.58579,  "z" , 252.8192, "time" , 1f , "delay" , 0.6 , "easetype" , "easeInStrong"));
		iTween.FadeFrom(ttaxi.gameObject , iTween.Hash( "alpha" , 0, "time" , 1.5f , "delay" , 1 , "easetype" , "easeInStrong"));
		iTween.FadeFrom(titleboard.gameObject , iTween.Hash( "alpha" , 0, "time" , 1.5f , "delay" , 0.6 , "easetype" , "easeInStrong"));
		
		showedtimes ++;
		
		// Clearing DBg keeps BgSounds from destroying the music while the menu is showing.
		PlayerPrefs.SetInt("DBg",0);

		settings_Btn = GameObject.Find("settingsBtn").guiTexture;
		// Each button is 9.3% of screen width and 15.2% of screen height, so its shape follows the
		// aspect ratio.
		settings_Btn.pixelInset = new Rect( 0f, 0f, Screen.width * 0.093f, Screen.height * 0.152f);
		
		play_btn = GameObject.Find("playBtn").guiTexture;
		play_btn.pixelInset = new Rect( 0f, 0f, Screen.width * 0.093f, Screen.height * 0.152f);
		
		pos1 = GameObject.Find("pose1");
		pos2 = GameObject.Find("pose2");
		
		positionA = pos1.transform.position;
		positionB = pos2.transform.position;
		
		
		newPosition = positionA;
	
		globalVar.totalScore =(int)PlayerPrefs.GetFloat("AllDaysEarning");
		IntegerAdsManager.Instance.ShowAd(GameState.MENU);
		    
		Invoke("addDelayMenu", 2f);
		// ShowMenu runs at 1.5 seconds, while the later title fades are still playing.
		Invoke("ShowMenu",1.5f);
    }
	void addDelayMenu()
	{
		
	}
	void ShowMenu()
	{
		// Both buttons slide to their fixed viewport positions together after a half-second delay.
		iTween.MoveTo(play_btn.gameObject , iTween.Hash("x" , playBtn_Pos.x, "y" , playBtn_Pos.y , "z" , playBtn_Pos.z ,   "time" , 1f , "delay" , 0.5 , "easetype" , "easeInStrong"));
		iTween.MoveTo(settings_Btn.gameObject , iTween.Hash("x" , setting_pos.x, "y" , setting_pos.y , "z" , setting_pos.z , "time" , 1f , "delay" , 0.5 , "easetype" , "easeInStrong"));
	
	}
	// Update is called once per frame
	void Update ()
	{
		ButtonAction();
		
		
		// Acts on mouse release; a spot covered by both button rects counts as play.
		if(Input.GetKeyUp(KeyCode.Mouse0))
		{
			Mouseclicked(Input.mousePosition);
		}
	}
	
	void Mouseclicked(Vector3 pos)
	{
		// GetScreenRect combines the button's position with its pixelInset, so the hit test
		// follows the slide-in tween.
		if(play_btn.GetScreenRect().Contains(pos))
		{
			newPosition = positionB;
			Loading.levelName = "TruckSelection";
			PlayerPrefs.SetString("CarNOpen" ,"True");	
			Application.LoadLevel("Loading");
		}
		
		
		else if(settings_Btn.GetScreenRect().Contains(pos))
		{	
			Application.LoadLevel("settingsnew");
		}
		
		
		
	}
	
	void PositionChanging()
	{
		if(Input.GetKeyDown(KeyCode.Q))
		{
			newPosition = positionA;
		}
		if(Input.GetKeyDown(KeyCode.E))
		{
			newPosition = positionB;
		}
		
		// Each call covers the fraction smooth*deltaTime of the remaining distance to the chosen
		// pose.
		transform.position = Vector3.Lerp(transform.position , newPosition , smooth * Time.deltaTime);
	}
	
	
	void ButtonAction()
	{
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
	
		// The ray reaches 5000 units, and only a press made in the same frame over a play1-tagged
		// collider acts.
		if (Physics.Raycast(ray , out hit , 5000f))
		{
			if(hit.transform.tag == "play1" && Input.GetMouseButtonDown(0))
			{
				Application.LoadLevel("JCarSel");
			}
		}
	}	
}
