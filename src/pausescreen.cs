/*
 * Runs the pause menu. Start finds its five buttons by name and sizes them from the screen. On
 * each left-click, Update first passes the point to MovementControl, which resumes play on close
 * or opens more games. It then hit-tests home and retry, each of which loads a scene, and every
 * path out of the menu sets Time.timeScale back to 1 and reapplies the volume from mute.mute1.
 */
using UnityEngine;

public class pausescreen : MonoBehaviour
{
	private GUITexture menuBg;
	private GUITexture  audioBtn;
	private GUITexture resetBtn;
	private GUITexture  homeBtn;
	private GUITexture  mGamesBtn;
	private GUITexture closeBtn;
	public string levelName;
	
	private bool mgamesclicked  = false;

	public Color selectedOverColor;	
	
	void Start () 
	{
		levelName = Application.loadedLevelName;
		
		resetBtn = GameObject.Find ("retry").guiTexture;
		// Both offsets come from screen width. At 1920x1080 retry is inset to x 505, y -69, with a
		// size of 179x164 pixels.
		resetBtn.pixelInset = new Rect (Screen.width / 3.8f, -Screen.width/27.7f, Screen.width * 0.093f, Screen.height * 0.152f);
		
		audioBtn = GameObject.Find ("mute").guiTexture;
		audioBtn.pixelInset = new Rect (Screen.width / 5.2f, - Screen.width/27.7f, Screen.width * 0.093f, Screen.height * 0.152f);


		
		homeBtn = GameObject.Find ("home").guiTexture;
		homeBtn.pixelInset = new Rect (Screen.width / 3.8f, -Screen.width/9.5f, Screen.width * 0.093f, Screen.height * 0.152f);
		
		mGamesBtn = GameObject.Find ("mgames").guiTexture;
		mGamesBtn.pixelInset = new Rect (Screen.width / 3f, -Screen.width/27.7f, Screen.width * 0.093f, Screen.height * 0.152f);

		closeBtn = GameObject.Find ("close").guiTexture;
		// Width sets both sides, so the close button stays square, about 107 pixels at 1920 wide.
		closeBtn.pixelInset = new Rect (Screen.width/2f, Screen.width/18.5f, Screen.width / 18, Screen.width / 18);
		

		
	}

    /// <summary>
    /// Zeroes the shared earnings, cash and bonus totals so a retried level starts from nothing.
    /// </summary>
    void resetValues(){

        globalVar.dollarValue = 0;
        globalVar.passengerCount = 0;
        globalVar.totalCash = 0;
        globalVar.bonusValue = 0;
        globalVar.cashCollected = 0;
        globalVar.totalBonus = 0;
        globalVar.timeBonusValue = 0;
        globalVar.timebonusCollected = 0;
        globalVar.totaltimeBonus = 0;
        globalVar.dayEarningTotal = 0;

    }
	
	void Update () 
	{
		
		if( Input.GetMouseButtonDown(0))
		{
			MovementControl(Input.mousePosition);

			
			if(homeBtn.HitTest(Input.mousePosition))
			{
				PlayerPrefs.SetInt("DBg" , 0);
				Time.timeScale = 1;
				// LoadLevel returns normally, so the volume lines below still run within this
				// click.
				Application.LoadLevel("JMenu");
				if(mute.mute1 == false)
				{
					AudioListener.volume = 1;
				}
				else
				{
					AudioListener.volume = 0;
				}
			}

			if (closeBtn.HitTest(Input.mousePosition))
			{
			}
			if(resetBtn.HitTest(Input.mousePosition))
			{


                resetValues();

				globalVar.pickUp1 = true;
				globalVar.pickUp2 = true;
				globalVar.drop1 = true;
				globalVar.drop2 = true;


				JControlledCar.passcamera = false;
				JControlledCar.camview = 5;
				// Retry goes through the Loading scene with LEVEL1 as its target, whichever level
				// was paused.
				Loading.levelName = "LEVEL1";
				Application.LoadLevel("Loading");
				newsmoothfollow.showbtns = false;
				Time.timeScale = 1;
				if (mute.mute1 == false)
				{
					AudioListener.volume = 1;
				}
				else
				{
					AudioListener.volume = 0;
				}

			}

			
			
		}
		
	} 
	
	void MovementControl(Vector2 position)
	{
		if (mGamesBtn.GetScreenRect().Contains(position))
		{
			IntegerAdsManager.Instance.ShowMoreGames();
		}
		if(resetBtn.GetScreenRect().Contains(position))
		{
			
		}

		if (closeBtn.GetScreenRect().Contains(position))
		{
			
			JControlledCar.gamepause = false;
			Time.timeScale = 1;
			// Deactivating this object stops its Update, so the menu takes no clicks until
			// something reactivates it. Setting showbtns below brings back the driving controls
			// that multitouch mirrors.
			gameObject.SetActive(false);
			if (mute.mute1 == false)
			{
				AudioListener.volume = 1;
			}
			else
			{
				AudioListener.volume = 0;
			}
			newsmoothfollow.showbtns = true;
		}
		
		if(homeBtn.GetScreenRect().Contains(position))
		{

			

		}
		
		if(audioBtn.GetScreenRect().Contains(position))
		{
			
			
		}

	}

	
}
