/*
 * Runs a car selection and shop screen in which six cars are cycled with arrow buttons or
 * horizontal swipes, and the chosen car is moved to a display spot with its buy or equip panel
 * shown. Ownership of each car is kept in PlayerPrefs as "carBuyN" strings, the money balance as
 * the float "AllDaysEarning", and the equipped car as a "BusN" string in
 * selectedBikeData.selectedbike. Start looks up and sizes every scene GUI object by name and must
 * run before Update, which every frame rebuilds the equip and equipped textures from ownership and
 * selection, sends mouse releases to Mouseclicked and turns swipes into currentIndex changes. Any
 * change to currentIndex clears loadIndex, so CheckIndex lays the cars out again once. The
 * continue button goes to CheckLevelNumber, which picks the level and loads the Loading scene.
 */
using UnityEngine;

public class car_selection : MonoBehaviour {
	
	GUITexture _homeBtn, moneyBox;
	/// <summary>
	/// Counts presses of the continue button; being static, it keeps its value when scenes are
	/// reloaded within the same run.
	/// </summary>
	public static int stcount=0;
	public GameObject car1,car2,car3,car4,car5,car6;
	GUITexture cb1, cb2, cb3, cb4, cb5, cb6;
	GUIText r_1,r_2,r_3,r_4,r_5,r_6;
	GUITexture continue_Btn;
	/// <summary>
	/// Car 1 is treated as owned from the start: this flag gates its equip button and nothing in
	/// this class sets it to false.
	/// </summary>
	bool car1B=true;
	GUITexture bar;
	GUIText money_Txt;
	GameObject  buy_B_1, buy_B_2, buy_B_3, buy_B_4, buy_B_5, buy_B_6;
	/// <summary>
	/// Each car slot has up to three stacked textures (buy, equip, equipped), and only one of them
	/// is meant to be enabled at a time; car 1 has no buy texture.
	/// </summary>
	GUITexture equip_1,equiped_1,buy_2,equip_2,equiped_2,buy_3,equip_3,equiped_3,buy_4,equip_4,equiped_4,buy_5,equip_5,equiped_5,buy_6,equip_6,equiped_6;
	bool car2B=false,car3B=false,car4B=false,car5B=false,car6B=false;
	GameObject  taxi_new_1, taxi_new_2, taxi_new_3, taxi_new_4, taxi_new_5, taxi_new_6;
	/// <summary>
	/// Display spots at height 19, where the currently selected car is placed by CheckIndex.
	/// </summary>
	Vector3 taxi1Pos=new Vector3(39.51f,19f,-2.67f);
	Vector3 taxi2Pos=new Vector3(38.4f,19f,-3.6f);
	Vector3 taxi3Pos=new Vector3(37.9f,19f,-3.2f);
	Vector3 taxi4Pos=new Vector3(39.27f,19f,-3.48f);
	Vector3 taxi5Pos=new Vector3(39.58f,19f,-3.57f);
	Vector3 taxi6Pos=new Vector3(39.99f,19f,-3.67f);
	
	/// <summary>
	/// Side spots at height 17, where the neighbours of the selected car are parked by CheckIndex.
	/// </summary>
	Vector3 taxi1PrePos=new Vector3(17.1f,17f,-19.4f);
	Vector3 taxi2PrePos=new Vector3(6.4f,17f,-19.4f);
	Vector3 taxi3PrePos=new Vector3(0.8f,17f,-11.4f);
	Vector3 taxi4PrePos=new Vector3(14.7f,17f,-3.7f);
	Vector3 taxi5PrePos=new Vector3(9.3f,17f,-12.5f);
	Vector3 taxi6PrePos=new Vector3(-5.8f,17f,13.3f);

	
	public GUISkin guiskin;
	public Font f;
	/// <summary>
	/// Selected car in the range 1 to 6; every change wraps around, so going down from 1 gives 6
	/// and going up from 6 gives 1.
	/// </summary>
	int currentIndex=1;
	GUITexture leftArrow, rightArrow;

	/// <summary>
	/// When true, Update handles swipes and relays the cars; Start sets it true.
	/// </summary>
	bool swipe;
	Vector2 firstPressPos;
	Vector2 secondPressPos;
	Vector2 currentSwipe;

	/// <summary>
	/// False means the car layout is out of date; it starts false, so the first Update places car
	/// 1.
	/// </summary>
	bool loadIndex;

	/// <summary>
	/// Set true when a release counts as a tap, letting ButtonAction act on the release frame.
	/// </summary>
	bool clickT;
	/// <summary>
	/// Level choice handed to the next scene through statics that CheckLevelNumber writes.
	/// </summary>
	public static string currentLevel=null;
	public static int LEVELNUMBER;

	public AudioClip selectionAC;

	/// <summary>
	/// Each size is a fraction of the current screen, so the layout scales with resolution, e.g. on
	/// a 1280x720 screen the home button inset becomes about 119x109 pixels.
	/// </summary>
	void Start(){

		_homeBtn=GameObject.Find ("homeBtn").guiTexture;
		_homeBtn.pixelInset=new Rect(0,0,Screen.width*0.093f,Screen.height*0.152f);

		moneyBox=GameObject.Find ("money_box").guiTexture;
		moneyBox.pixelInset=new Rect (0, 0, Screen.width * 0.19f, Screen.height * 0.15f);

		r_1=GameObject.Find ("R1").guiText;
		// Integer division: a 1280-pixel-wide screen gives a font size of 32.
		r_1.fontSize=Screen.width/40;

		r_2=GameObject.Find ("R2").guiText;
		r_2.fontSize=Screen.width/40;

		r_3=GameObject.Find ("R3").guiText;
		r_3.fontSize=Screen.width/40;

		r_4=GameObject.Find ("R4").guiText;
		r_4.fontSize=Screen.width/40;

		r_5=GameObject.Find ("R5").guiText;
		r_5.fontSize=Screen.width/40;

		r_6=GameObject.Find ("R6").guiText;
		r_6.fontSize=Screen.width/40;


		cb1 = GameObject.Find ("cab1").guiTexture;
		cb1.pixelInset = new Rect (0,0, Screen.width * 0.33f, Screen.height * 0.3f);
		cb2 = GameObject.Find ("cab2").guiTexture;
		cb2.pixelInset = new Rect (0,0, Screen.width * 0.33f, Screen.height * 0.3f);

		cb3 = GameObject.Find ("cab3").guiTexture;
		cb3.pixelInset = new Rect (0,0, Screen.width * 0.33f, Screen.height * 0.3f);

		cb4 = GameObject.Find ("cab4").guiTexture;
		cb4.pixelInset = new Rect (0,0, Screen.width * 0.33f, Screen.height * 0.3f);
		
		cb5 = GameObject.Find ("cab5").guiTexture;
		cb5.pixelInset = new Rect (0,0, Screen.width * 0.33f, Screen.height * 0.3f);
		
		cb6 = GameObject.Find ("cab6").guiTexture;
		cb6.pixelInset = new Rect (0,0, Screen.width * 0.33f, Screen.height * 0.3f);


		bar = GameObject.Find ("_bar").guiTexture;
		bar.pixelInset=new Rect(0,0,Screen.width,Screen.height*0.12f);

		continue_Btn=GameObject.Find ("continueBtn").guiTexture;
		continue_Btn.pixelInset=new Rect(0,0,Screen.width*0.15f,Screen.height*0.152f);

		taxi_new_1 = GameObject.Find ("B1");
		taxi_new_2 = GameObject.Find ("B2");
		taxi_new_3 = GameObject.Find ("B3");
		taxi_new_4 = GameObject.Find ("B4");
		taxi_new_5 = GameObject.Find ("B5");
		taxi_new_6 = GameObject.Find ("B6");

		leftArrow=GameObject.Find ("left_arrow").guiTexture;
		leftArrow.pixelInset=new Rect(0,0,Screen.width*0.093f,Screen.height*0.152f);

		rightArrow=GameObject.Find ("right_arrow").guiTexture;
		rightArrow.pixelInset=new Rect(0,0,Screen.width*0.093f,Screen.height*0.152f);

		swipe=true;
		// Clears the shared run totals before anything else reads them on this screen.
		resetValues ();




		equip_1 = GameObject.Find ("equip1").guiTexture;
		equip_1.pixelInset = new Rect (0, 0, Screen.width * 0.12f, Screen.height * 0.12f);
		equiped_1 = GameObject.Find ("equiped1").guiTexture;
		equiped_1.pixelInset=new Rect (0, 0, Screen.width * 0.12f, Screen.height * 0.12f);
		// Start hides every equip and equipped texture first; CheckBuyBtn and Update later turn on
		// the correct ones from the saved ownership flags.
		equip_1.enabled=false;
	
		
		buy_2 = GameObject.Find ("buy2").guiTexture;
		buy_2.pixelInset = new Rect (0, 0, Screen.width * 0.12f, Screen.height * 0.12f);
		
		equip_2 = GameObject.Find ("equip2").guiTexture;
		equip_2.pixelInset = new Rect (0, 0, Screen.width * 0.12f, Screen.height * 0.12f);
		equip_2.enabled=false;

		equiped_2 = GameObject.Find ("equiped2").guiTexture;
		equiped_2.pixelInset=new Rect (0, 0, Screen.width * 0.12f, Screen.height * 0.12f);
		equiped_2.enabled=false;

		
		buy_3 = GameObject.Find ("buy3").guiTexture;
		buy_3.pixelInset = new Rect (0, 0, Screen.width * 0.12f, Screen.height * 0.12f);
		
		equip_3 = GameObject.Find ("equip3").guiTexture;
		equip_3.pixelInset = new Rect (0, 0, Screen.width * 0.12f, Screen.height * 0.12f);
		equip_3.enabled=false;

		equiped_3 = GameObject.Find ("equiped3").guiTexture;
		equiped_3.pixelInset=new Rect (0, 0, Screen.width * 0.12f, Screen.height * 0.12f);
		equiped_3.enabled=false;

		buy_4 = GameObject.Find ("buy4").guiTexture;
		buy_4.pixelInset = new Rect (0, 0, Screen.width * 0.12f, Screen.height * 0.12f);
		
		equip_4 = GameObject.Find ("equip4").guiTexture;
		equip_4.pixelInset = new Rect (0, 0, Screen.width * 0.12f, Screen.height * 0.12f);
		equip_4.enabled=false;

		equiped_4 = GameObject.Find ("equiped4").guiTexture;
		equiped_4.pixelInset=new Rect (0, 0, Screen.width * 0.12f, Screen.height * 0.12f);
		equiped_4.enabled=false;

		buy_5 = GameObject.Find ("buy5").guiTexture;
		buy_5.pixelInset = new Rect (0, 0, Screen.width * 0.12f, Screen.height * 0.12f);
		
		equip_5 = GameObject.Find ("equip5").guiTexture;
		equip_5.pixelInset = new Rect (0, 0, Screen.width * 0.12f, Screen.height * 0.12f);
		equip_5.enabled=false;

		equiped_5 = GameObject.Find ("equiped5").guiTexture;
		equiped_5.pixelInset=new Rect (0, 0, Screen.width * 0.12f, Screen.height * 0.12f);
		equiped_5.enabled=false;
		
		buy_6 = GameObject.Find ("buy6").guiTexture;
		buy_6.pixelInset = new Rect (0, 0, Screen.width * 0.12f, Screen.height * 0.12f);
		
		equip_6 = GameObject.Find ("equip6").guiTexture;
		equip_6.pixelInset = new Rect (0, 0, Screen.width * 0.12f, Screen.height * 0.12f);
		equip_6.enabled=false;

		equiped_6 = GameObject.Find ("equiped6").guiTexture;
		equiped_6.pixelInset=new Rect (0, 0, Screen.width * 0.12f, Screen.height * 0.12f);
		equiped_6.enabled=false;


		money_Txt = GameObject.Find ("moneyTxt").guiText;
		// Shows the saved balance with a dollar sign, e.g. 1500 becomes "$ 1500".
		money_Txt.text = "$ "+PlayerPrefs.GetFloat ("AllDaysEarning");
		print (PlayerPrefs.GetFloat ("AllDaysEarning")+"all day earn");
		money_Txt.fontSize = Screen.width / 35;
	
		// An owned car hides its buy texture; an unowned car keeps buy visible and equip hidden.
		if (PlayerPrefs.GetString ("carBuy2") == "true") {
			buy_2.enabled=false;
		}
		else {
			equip_2.enabled=false;
		}
		
		if (PlayerPrefs.GetString ("carBuy3") == "true") {
			buy_3.enabled=false;
		}
		else {
			equip_3.enabled=false;
		}
		
		if (PlayerPrefs.GetString ("carBuy4") == "true") {
			buy_4.enabled=false;
		}
		else {
			equip_4.enabled=false;
		}
		
		if (PlayerPrefs.GetString ("carBuy5") == "true") {
			buy_5.enabled=false;
		}
		else {
			equip_5.enabled=false;
		}
		
		if (PlayerPrefs.GetString ("carBuy6") == "true") {
			buy_6.enabled=false;
		}
		else {
			equip_6.enabled=false;
		}




		// The panel of car 1 stays active here, and the panels of cars 2 to 6 are turned off;
		// checkForActive later shows only the panel of the selected car.
		buy_B_1 = GameObject.Find ("buyB_1");
		
		buy_B_2 = GameObject.Find ("buyB_2");
		buy_B_2.SetActive (false);
		
		buy_B_3 = GameObject.Find ("buyB_3");
		buy_B_3.SetActive (false);
		
		buy_B_4 = GameObject.Find ("buyB_4");
		buy_B_4.SetActive (false);
		
		buy_B_5 = GameObject.Find ("buyB_5");
		buy_B_5.SetActive (false);
		
		buy_B_6 = GameObject.Find ("buyB_6");
		buy_B_6.SetActive (false);

		// Has to run after the equip textures were disabled above, because it turns equip back on
		// for each owned car.
		CheckBuyBtn ();
		// The ad request is delayed by one second after the screen opens.
		Invoke("ShowAdd", 1);
	}

	/// <summary>
	/// Asks the shared ad manager to show the ad tied to the level selection state.
	/// </summary>
	void ShowAdd()
	{
		IntegerAdsManager.Instance.ShowAd (GameState.LEVEL_SELECTION);
	}
	/// <summary>
	/// Label font size also scales with width, e.g. 1280 / 50 gives 25.
	/// </summary>
	void OnGUI(){
		GUI.skin = guiskin;
		
		guiskin.label.fontSize = Screen.width/50;

		
		GUI.Label(new Rect(Screen.width * 0.16f, Screen.height * 0.1f, Screen.width * 0.8f, Screen.height * 0.4f), "");
		GUI.Label(new Rect(Screen.width * 0.19f, Screen.height * 0.2f, Screen.width * 0.8f, Screen.height * 0.4f), "");

		
	}


	/// <summary>
	/// Rebuilds the equip state each frame, so an owned car shows "equipped" only while its "BusN"
	/// name matches the global selection and "equip" otherwise; cars not owned are left as they
	/// are.
	/// </summary>
	void Update(){
		// Car 1 is checked against the key "carBuy1", which this class never writes.
		if(PlayerPrefs.GetString("carBuy1")=="true"){
			if (selectedBikeData.selectedbike == "Bus1") {
				equip_1.enabled=false;
				equiped_1.enabled=true;
			}
			else{
				equip_1.enabled=true;
				equiped_1.enabled=false;
			}

		}
		if(PlayerPrefs.GetString("carBuy2")=="true"){
			if (selectedBikeData.selectedbike == "Bus2") {
				equip_2.enabled=false;
				equiped_2.enabled=true;
			}
			else{
				equip_2.enabled=true;
				equiped_2.enabled=false;
			}
			
		}
		if(PlayerPrefs.GetString("carBuy3")=="true"){
			if (selectedBikeData.selectedbike == "Bus3") {
				equip_3.enabled=false;
				equiped_3.enabled=true;
			}
			else{
				equip_3.enabled=true;
				equiped_3.enabled=false;
			}
			
		}
		if(PlayerPrefs.GetString("carBuy4")=="true"){
			if (selectedBikeData.selectedbike == "Bus4") {
				equip_4.enabled=false;
				equiped_4.enabled=true;
			}
			else{
				equip_4.enabled=true;
				equiped_4.enabled=false;
			}
			
		}
		if(PlayerPrefs.GetString("carBuy5")=="true"){
			if (selectedBikeData.selectedbike == "Bus5") {
				equip_5.enabled=false;
				equiped_5.enabled=true;
			}
			else{
				equip_5.enabled=true;
				equiped_5.enabled=false;
			}
			
		}
		if(PlayerPrefs.GetString("carBuy6")=="true"){
			if (selectedBikeData.selectedbike == "Bus6") {
				equip_6.enabled=false;
				equiped_6.enabled=true;
			}
			else{
				equip_6.enabled=true;
				equiped_6.enabled=false;
			}
			
		}

		// Button hits are tested on release, using the screen position of the cursor at that
		// moment.
		if (Input.GetKeyUp (KeyCode.Mouse0))
			Mouseclicked (Input.mousePosition);


		// Must run before Swipe, because on the press frame it stores the press position that
		// Swipe's region test reads.
		CheckButtonEvent ();

		// CheckIndex runs after Swipe so that an index change made on this frame is laid out on
		// the same frame.
		if (swipe) {
			Swipe ();
				CheckIndex ();
		}
			



	}

	/// <summary>
	/// Sets all the globalVar counters for cash, passengers, bonuses and day earnings to zero.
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
	/// <summary>
	/// Shows the panel, image and text of the selected car only and hides those of the other five,
	/// so exactly one car's controls can be hit.
	/// </summary>
	void checkForActive(){
		if (currentIndex == 1) {
				buy_B_1.SetActive (true);
				cb1.enabled=true;
				r_1.enabled=true;
		}
		else{
			buy_B_1.SetActive (false);
			cb1.enabled=false;
			r_1.enabled=false;
		}
		
		if (currentIndex == 2) {
				buy_B_2.SetActive (true);
				r_2.enabled=true;
				cb2.enabled=true;
		}
		else{
			buy_B_2.SetActive (false);
			cb2.enabled=false;
			r_2.enabled=false;
		}
		if (currentIndex == 3) {
				cb3.enabled=true;
				buy_B_3.SetActive (true);
				r_3.enabled=true;
		}
		else{
			cb3.enabled=false;
			buy_B_3.SetActive (false);
			r_3.enabled=false;
		}

		if (currentIndex == 4) {
				cb4.enabled=true;
				buy_B_4.SetActive (true);
				r_4.enabled=true;
			
		}
		else{
			buy_B_4.SetActive (false);
			cb4.enabled=false;
			r_4.enabled=false;
		}
		if (currentIndex == 5) {
				buy_B_5.SetActive (true);
				cb5.enabled=true;
				r_5.enabled=true;
			
		}
		else{
			buy_B_5.SetActive (false);
			cb5.enabled=false;
			r_5.enabled=false;
		}
		if (currentIndex == 6) {
				buy_B_6.SetActive (true);
				cb6.enabled=true;
				r_6.enabled=true;
			
		}
		else{
			buy_B_6.SetActive (false);
			cb6.enabled=false;
			r_6.enabled=false;
		}
		
	}

	/// <summary>
	/// Turns a horizontal drag that starts in the middle of the screen into a step of currentIndex.
	/// </summary>
	public void Swipe(){

		// The press must start between 23% and 78% of the width and above the bottom quarter, e.g.
		// x from 230 to 780 on a 1000-pixel-wide screen.
		if (firstPressPos.x > Screen.width * 0.23f && firstPressPos.x < Screen.width * 0.78f  && firstPressPos.y > Screen.height * 0.25f) {
			if (Input.GetMouseButtonDown (0)) {
				firstPressPos = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
			}
			
			if (Input.GetMouseButtonUp (0)) {
				secondPressPos = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
				
				
				// Measures the drag in pixels from press to release.
				currentSwipe = new Vector2 (secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
				
				
				// After normalizing, only the direction counts: a drag of (300, 20) becomes about
				// (0.998, 0.067), which passes the right-swipe test, so a swipe right from car 1
				// moves to car 6.
				currentSwipe.Normalize ();
				
				//swipe right
				if (currentSwipe.x > 0.8 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f) {         
					// Swiping right steps back through the cars, in the same way as the left
					// arrow.
					if (currentIndex <= 1) {
							currentIndex = 6;
					} else {
							currentIndex--;
					}
					
					Debug.Log (currentIndex);
					loadIndex = false;
					
				}
				
				// Swiping left steps forward and wraps from 6 to 1, like the right arrow.
				if (currentSwipe.x < -0.8 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f) {
					if (currentIndex >= 6) {
							currentIndex = 1;
					} else {
							currentIndex++;
					}
					loadIndex = false;
					
				}
			}
		}
	}

	/// <summary>
	/// Records the press position on button down, and on release treats the gesture as a tap when
	/// the cursor moved at most 4.5 pixels horizontally.
	/// </summary>
	private void CheckButtonEvent(){
		if (Input.GetMouseButtonDown (0)) {
			firstPressPos = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
			clickT=false;

		}
		if (Input.GetMouseButtonUp (0)) {
			secondPressPos = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
			
			
			currentSwipe = new Vector2 (secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
			
			// Only the horizontal distance decides, so a long vertical drag still counts as a tap.
			if((currentSwipe.x<=4.5 && currentSwipe.x>=-4.5)) {
				clickT=true;
				ButtonAction("Table");
			}
			else{
				clickT=false;
			}
		}


		
	} 

	/// <summary>
	/// Writes "false" to the ownership flags of cars 2 to 6, so they are shown as buyable the next
	/// time Start runs.
	/// </summary>
	void ResetBuyBtn(){
		PlayerPrefs.SetString ("carBuy2", "false");
		PlayerPrefs.SetString ("carBuy3", "false");
		PlayerPrefs.SetString ("carBuy4", "false");
		PlayerPrefs.SetString ("carBuy5", "false");
		PlayerPrefs.SetString ("carBuy6", "false");

	}
	/// <summary>
	/// For each car saved as owned, swaps the buy texture for the equip texture; cars not owned are
	/// not touched.
	/// </summary>
	void CheckBuyBtn(){
		if (PlayerPrefs.GetString ("carBuy2") == "true") {
			buy_2.enabled=false;
			equip_2.enabled=true;
		}


		if (PlayerPrefs.GetString ("carBuy3") == "true") {
			buy_3.enabled=false;
			equip_3.enabled=true;
		}
		
		
		if (PlayerPrefs.GetString ("carBuy4") == "true") {
			buy_4.enabled=false;
			equip_4.enabled=true;
		}
		

		if (PlayerPrefs.GetString ("carBuy5") == "true") {
			buy_5.enabled=false;
			equip_5.enabled=true;
		}
		

		if (PlayerPrefs.GetString ("carBuy6") == "true") {
			buy_6.enabled=false;
			equip_6.enabled=true;
		}
	}


	/// <summary>
	/// Casts a ray from the main camera through the cursor and only acts on a hit within 5000 units
	/// on an object tagged "CarSel".
	/// </summary>
	void ButtonAction(string s)
	{
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit;
		if (Physics.Raycast (ray, out hit, 5000f) && hit.transform.tag == "CarSel") {
				if (Input.GetMouseButtonDown (0)||clickT) {
					if (hit.transform.name == "taxi_new1") {

					} else if (hit.transform.name == "taxi_new2") {
					} else if (hit.transform.name == "taxi_new3") {
					} else if (hit.transform.name == "taxi_new4") {
					} else if (hit.transform.name == "taxi_new5") {
					} else if (hit.transform.name == "taxi_new6") {
					}
			} 
		} 
	}

	/// <summary>
	/// Chooses the next scene: a saved-days path when "CarNOpen" is exactly "True", otherwise a
	/// level number read from the key "CurbtnDay" followed by the saved "CurbtnDayText".
	/// </summary>
	public static void CheckLevelNumber(){
		if (PlayerPrefs.GetString ("CarNOpen") == "True") {
			Loading.levelName="savedDays";
			Application.LoadLevel ("Loading");
		} else if (PlayerPrefs.GetInt ("CurbtnDay" + PlayerPrefs.GetString ("CurbtnDayText")) <= 5) {
				currentLevel = "LEVEL" + PlayerPrefs.GetInt ("CurbtnDay" + PlayerPrefs.GetString ("CurbtnDayText"));
			LEVELNUMBER = PlayerPrefs.GetInt ("CurbtnDay" + PlayerPrefs.GetString ("CurbtnDayText"));
			print (LEVELNUMBER + "LEVELNUMBER before day 5");
				Loading.levelName = "LEVEL1";
				Application.LoadLevel ("Loading");
		} else {
			// The integer form of Random.Range excludes its upper bound, so days after 5 get level
			// 3 or 4 at random.
			LEVELNUMBER=Random.Range(3,5);
			print(LEVELNUMBER+"lname in car selection");
			Loading.levelName = "LEVEL1";
			newsmoothfollow.levelNum=LEVELNUMBER;
			print(LEVELNUMBER+"level number in random");
			Application.LoadLevel ("Loading");
			print(Loading.levelName+" lname");
		}
	}

	/// <summary>
	/// Runs once per index change: it plays the selection sound, spawns the effect prefab if no
	/// instance named with the "(Clone)" suffix exists, and moves cars.
	/// </summary>
	void CheckIndex(){
		if (loadIndex == false) {
			AudioSource.PlayClipAtPoint(selectionAC,GameObject.FindWithTag("MainCamera").transform.position);
			if(GameObject.Find("effectCar_sel(Clone)")==null){
				Instantiate(Resources.Load("effectCar_sel"));
			}
			// Only the selected car and its two wrap-around neighbours are moved, e.g. index 1
			// places car 1 on display and cars 6 and 2 on their side spots; other cars stay where
			// they were last placed.
			switch (currentIndex) {
				case 1:
					taxi_new_1.transform.position = taxi1Pos;
					taxi_new_6.transform.position = taxi6PrePos;
					taxi_new_2.transform.position = taxi2PrePos;
					checkForActive();

				break;
				case 2:
					taxi_new_2.transform.position = taxi2Pos;
					taxi_new_1.transform.position = taxi1PrePos;
					taxi_new_3.transform.position = taxi3PrePos;
					checkForActive();

				break;
				case 3:
					taxi_new_3.transform.position = taxi3Pos;
					taxi_new_2.transform.position = taxi2PrePos;
					taxi_new_4.transform.position = taxi4PrePos;
					checkForActive();
				break;
				case 4:
					taxi_new_4.transform.position = taxi4Pos;
					taxi_new_3.transform.position = taxi3PrePos;
					taxi_new_5.transform.position = taxi5PrePos;
					checkForActive();
				break;
				case 5:
					taxi_new_5.transform.position = taxi5Pos;
					taxi_new_4.transform.position = taxi4PrePos;
					taxi_new_6.transform.position = taxi6PrePos;
					checkForActive();
				break;
				case 6:
					taxi_new_6.transform.position = taxi6Pos;
					taxi_new_5.transform.position = taxi5PrePos;
					taxi_new_1.transform.position = taxi1PrePos;
					checkForActive();
				break;
				
			}
			// Marks the layout as current so the sound and moves do not repeat every frame.
			loadIndex = true;
		}
	}

	public GameObject pos;
	
	
	/// <summary>
	/// Tests the release position against each GUI texture's screen rectangle in turn; more than
	/// one button can react to the same click if their rectangles overlap.
	/// </summary>
	void Mouseclicked(Vector3 pos){
		// Home and money box load other scenes directly.
		if (_homeBtn.GetScreenRect().Contains(pos)) {
			Application.LoadLevel("JMenu");
		}
		if (moneyBox.GetScreenRect().Contains(pos)) {
			Application.LoadLevel ("store");
		}
		// The arrows wrap the index and clear loadIndex so CheckIndex relays the cars on the same
		// frame's Update.
		if (leftArrow.GetScreenRect().Contains(pos)) {
			if (currentIndex <= 1) {
				currentIndex = 6;
			} else {
				currentIndex--;
			}
			loadIndex = false;
		}
		if (rightArrow.GetScreenRect().Contains(pos)) {
			if (currentIndex >= 6) {
				currentIndex = 1;
			} else {
				currentIndex++;
			}
			loadIndex = false;
		}
		// Each button reacts only while its car's panel is active, meaning only while that car is
		// selected.
		if (equip_1.GetScreenRect().Contains(pos)&& buy_B_1.gameObject.activeInHierarchy && car1B==true) {
			equip_1.enabled=false;
			equiped_1.enabled=true;
			selectedBikeData.selectedbike = "Bus1";
			
		}
		// A buy needs the panel visible and the buy texture enabled, which Start and CheckBuyBtn
		// allow only for cars not saved as owned.
		if (buy_2.GetScreenRect().Contains(pos) && buy_B_2.gameObject.activeInHierarchy && buy_2.enabled==true) {
			print(PlayerPrefs.GetString ("carBuy2")+" can buy");
			print(PlayerPrefs.GetFloat ("AllDaysEarning")+" allday earning");
			// The flag is written as "false" before the test, so the outcome here depends only on
			// the balance.
			PlayerPrefs.SetString ("carBuy2", "false");
			if (PlayerPrefs.GetString ("carBuy2") != "true" && 
				PlayerPrefs.GetFloat ("AllDaysEarning") >= 1500) {
				// Prices are 1500, 5000, 20000, 25000 and 40000 for cars 2 to 6; e.g. a balance of
				// 6000 buying car 3 leaves 1000, saves the car as owned and equips it at once,
				// while a balance of 1200 for car 2 only logs a message.
				PlayerPrefs.SetFloat ("AllDaysEarning", PlayerPrefs.GetFloat ("AllDaysEarning") - 1500);
				selectedBikeData.selectedbike = "Bus2";
				money_Txt.text = "$ "+PlayerPrefs.GetFloat ("AllDaysEarning");
				car2B=true;
				PlayerPrefs.SetString ("carBuy2", "true");
				buy_2.enabled = false;
				equiped_2.enabled = true;	
			} else {
				Debug.Log ("not enough money");
			}
		}
		
		if (buy_3.GetScreenRect().Contains(pos) && buy_B_3.gameObject.activeInHierarchy && buy_3.enabled==true) {
			
			PlayerPrefs.SetString ("carBuy3", "false");
			
			if (PlayerPrefs.GetString ("carBuy3") != "true" &&
				PlayerPrefs.GetFloat ("AllDaysEarning") >= 5000) {
				PlayerPrefs.SetFloat ("AllDaysEarning", PlayerPrefs.GetFloat ("AllDaysEarning") - 5000);
				selectedBikeData.selectedbike = "Bus3";
				money_Txt.text = "$ "+PlayerPrefs.GetFloat ("AllDaysEarning");
				car3B=true;
				PlayerPrefs.SetString ("carBuy3", "true");
				buy_3.enabled = false;
				equiped_3.enabled = true;
			} else {
				Debug.Log ("not enough money");
			}
		}
		
		if (buy_4.GetScreenRect().Contains(pos) && buy_B_4.gameObject.activeInHierarchy && buy_4.enabled==true) {
			PlayerPrefs.SetString ("carBuy4", "false");
			
			if (PlayerPrefs.GetString ("carBuy4") != "true" && 
				PlayerPrefs.GetFloat ("AllDaysEarning") >= 20000) {
				PlayerPrefs.SetFloat ("AllDaysEarning", PlayerPrefs.GetFloat ("AllDaysEarning") - 20000);
				selectedBikeData.selectedbike = "Bus4";
				money_Txt.text = "$ "+PlayerPrefs.GetFloat ("AllDaysEarning").ToString();
				car4B=true;
				PlayerPrefs.SetString ("carBuy4", "true");
				buy_4.enabled = false;
				equiped_4.enabled = true;
			} else {
				Debug.Log ("not enough money");
			}
		}
		
		if (buy_5.GetScreenRect().Contains(pos) && buy_B_5.gameObject.activeInHierarchy && buy_5.enabled==true) {
			PlayerPrefs.SetString ("carBuy5", "false");
			
			if (PlayerPrefs.GetString ("carBuy5") != "true" && 
				PlayerPrefs.GetFloat ("AllDaysEarning") >= 25000) {
				PlayerPrefs.SetFloat ("AllDaysEarning", PlayerPrefs.GetFloat ("AllDaysEarning") - 25000);
				selectedBikeData.selectedbike = "Bus5";
				money_Txt.text = "$ "+PlayerPrefs.GetFloat ("AllDaysEarning").ToString();
				car5B=true;
				PlayerPrefs.SetString ("carBuy5", "true");
				buy_5.enabled = false;
				equiped_5.enabled = true;
			} else {
				Debug.Log ("not enough money");
			}
		}
		
		if (buy_6.GetScreenRect().Contains(pos) && buy_B_6.gameObject.activeInHierarchy && buy_6.enabled==true) {
			
			PlayerPrefs.SetString ("carBuy6", "false");
			
			if (PlayerPrefs.GetString ("carBuy6") != "true" && 
				PlayerPrefs.GetFloat ("AllDaysEarning") >= 40000) {
				PlayerPrefs.SetFloat ("AllDaysEarning", (PlayerPrefs.GetFloat ("AllDaysEarning") - 40000));
				selectedBikeData.selectedbike = "Bus6";
				money_Txt.text = "$ "+PlayerPrefs.GetFloat ("AllDaysEarning").ToString();
				car6B=true;
				PlayerPrefs.SetString ("carBuy6", "true");
				buy_6.enabled = false;
				equiped_6.enabled = true;
			} else {
				Debug.Log ("not enough money");
			}
		}
		
		// Equipping needs the equip texture enabled, which Update guarantees only for cars that
		// are owned and not currently selected.
		if (equip_2.GetScreenRect().Contains(pos) && buy_B_2.gameObject.activeInHierarchy && equip_2.enabled==true ) {
			equip_2.enabled=false;
			equiped_2.enabled=true;
			selectedBikeData.selectedbike = "Bus2";
		}
		if (equip_3.GetScreenRect().Contains(pos) && buy_B_3.gameObject.activeInHierarchy && equip_3.enabled==true) {
			equip_3.enabled=false;
			equiped_3.enabled=true;
			selectedBikeData.selectedbike = "Bus3";
		}
		if (equip_4.GetScreenRect().Contains(pos) && buy_B_4.gameObject.activeInHierarchy && equip_4.enabled==true) {
			equip_4.enabled=false;
			equiped_4.enabled=true;
			selectedBikeData.selectedbike = "Bus4";
		}
		if (equip_5.GetScreenRect().Contains(pos) && buy_B_5.gameObject.activeInHierarchy && equip_5.enabled==true) {
			equip_5.enabled=false;
			equiped_5.enabled=true;
			selectedBikeData.selectedbike = "Bus5";
		}
		if (equip_6.GetScreenRect().Contains(pos) && buy_B_6.gameObject.activeInHierarchy && equip_6.enabled==true) {
			equip_6.enabled=false;
			equiped_6.enabled=true;
			selectedBikeData.selectedbike = "Bus6";
		}

		// Counts the press and then leaves the screen through the level choice.
		if (continue_Btn.GetScreenRect().Contains(pos)) {
			stcount++;
			CheckLevelNumber();
		}
		
	}
	/// <summary>
	/// Maps the saved "carType" value 1 to 6 to the matching "BusN" selection; any other value,
	/// including 0 for a missing key, leaves the selection unchanged.
	/// </summary>
	void LoadCurrentCar(){
		switch (PlayerPrefs.GetInt ("carType")) {
		case 1:
			selectedBikeData.selectedbike = "Bus1";
			break;
		case 2:
			selectedBikeData.selectedbike = "Bus2";
			break;
		case 3:
			selectedBikeData.selectedbike = "Bus3";
			break;
		case 4:
			selectedBikeData.selectedbike = "Bus4";
			break;
		case 5:
			selectedBikeData.selectedbike = "Bus5";
			break;
		case 6:
			selectedBikeData.selectedbike = "Bus6";
			break;
		}
	}
}
