/*
 * Runs a store page with two buy buttons, one for removing ads and one for unlocking all cars.
 * Start positions and sizes the buttons and decor by scene object name, tweens the pieces into
 * view, then hides buttons whose items PlayerPrefs marks as owned. While enabled, the component
 * listens to GoogleIABManager purchase and inventory events. A tap on a visible buy button starts
 * a purchase. A success hides the matching button, and a failure triggers an inventory query whose
 * results record and hide every owned item. onTimeclick blocks repeat requests until one of those
 * events clears it.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;


public class StorePage : MonoBehaviour
{
	GUITexture _box;
	GUITexture _f_b;
	GUITexture _more;
	GUITexture _sound;
	GUITexture _back;
	GUITexture vehicle;
	GUITexture lboard;
	GUITexture facebook;
	GUITexture lvlcomtext;
	GUITexture title;
	GUITexture noAds;
	
	GUITexture bribevia;
	
	
	
	
	/// <summary>
	/// These are public static so other classes can reach the buttons without a lookup. They hold
	/// whatever the most recent Start assigned.
	/// </summary>
	public static GUITexture Buybtn1;
	public static GUITexture Buybtn2;
	public static GUITexture noadsGui;
	public static GUITexture carBuyGui;
	
	Vector3 fbPos = new Vector3 (.16f, .23f, 3f);
	Vector3 morePos = new Vector3 (.705f, .2116556f, 2f);
	Vector3 soundPos = new Vector3 (.78f, .2116556f, 2f);
	Vector3 buybtn1Pos = new Vector3 (.29f, .19f, 2f);
	Vector3 buybtn2Pos = new Vector3 (.55f, .19f, 2f);
	Vector3 noadsGuiPos = new Vector3 (.3f, .31f, 2f);
	Vector3 carBuyGuiPos = new Vector3 (.56f, .31f, 2f);
	
	Vector3 _titlePos = new Vector3 (.08f, .25f, 1);
	Vector3 _lvlconboxpos = new Vector3 (.01f, .05f, 1);
	Vector3 _homepos = new Vector3 (.69f, .12f, 1);
	Vector3 _retrypos = new Vector3 (.23f, .388f, 1);
	Vector3 _mgamespos = new Vector3 (.82f, .12f, 1);
	Vector3 _mutepos = new Vector3 (.55f, .12f, 1);
	Vector3 _fbpos = new Vector3 (.15f, .38f, 1);
	Vector3 _lvlcomtxtpos = new Vector3 (.45f, .55f, 1);
	Vector3 _lvltxtpos = new Vector3 (.45f, .75f, 1);
	Vector3 _achpos = new Vector3 (.64f, .7f, 1);
	Vector3 _lboardpos = new Vector3 (.88f, .7f, 1);
	Vector3 _googlepos = new Vector3 (.69f, .71f, 1);
	Vector3 _noadPos = new Vector3 (-.1f, .38f, 1);
	Vector3 _timuzpos = new Vector3 (.64f, .35f, 1);
	Vector3 _copypos = new Vector3 (.64f, .02f, 1);
	
	
	bool onTimeclick;
	bool mgamesclicked;
	
	/// <summary>
	/// Reference layout size that GuiTextureSizer scales from.
	/// </summary>
	float buildTexPageWidth = 1280;
	float buildTexPageHeight = 720;
	
	/// <summary>
	/// Scales a size measured on the 1280x720 layout to the current screen. For example, 176x79 on
	/// a 1920x1080 screen gives 1920*(176/1280) = 264 by 1080*(79/720) = 118.5 pixels. The float
	/// fields keep the division fractional.
	/// </summary>
	void GuiTextureSizer (GUITexture guitextureName, int textureWidth, int textureHeight)
	{
		guitextureName.pixelInset = new Rect (
				0,
				0,
				Screen.width * (textureWidth / buildTexPageWidth),
				Screen.height * (textureHeight / buildTexPageHeight)
		);
	}
	
	void Start ()
	{
		Buybtn1 = GameObject.Find ("buy1").guiTexture;
		Buybtn2 = GameObject.Find ("buy2").guiTexture;
		noadsGui = GameObject.Find ("no ads").guiTexture;
		carBuyGui = GameObject.Find ("unlock car").guiTexture;
		
		// These objects are placed directly, not tweened. x and y are fractions of the screen.
		Buybtn1.transform.position = buybtn1Pos;
		Buybtn2.transform.position = buybtn2Pos;
		noadsGui.transform.position = noadsGuiPos;
		carBuyGui.transform.position = carBuyGuiPos;
		
		GuiTextureSizer (Buybtn1, 176, 79);
		GuiTextureSizer (Buybtn2, 176, 79);
		GuiTextureSizer (noadsGui, 154, 279);
		GuiTextureSizer (carBuyGui, 154, 279);
		
	
	
	
		_box = GameObject.Find ("box").guiTexture;
		// Unlike the buy buttons, these pieces take fixed fractions of the screen rather than the
		// reference layout.
		_box.pixelInset = new Rect (0, 0, Screen.width * .82f, Screen.height * .76f);
		
		_f_b = GameObject.Find ("f_b").guiTexture;
		_f_b.pixelInset = new Rect (0, 0, Screen.width * .16f, Screen.height * .056f);
	
		_more = GameObject.Find ("more").guiTexture;
		_more.pixelInset = new Rect (0, 0, Screen.width * .06f, Screen.height * .09f);
	
		_sound = GameObject.Find ("sound").guiTexture;
		_sound.pixelInset = new Rect (0, 0, Screen.width * .06f, Screen.height * .09f);
	
		_back = GameObject.Find ("back").guiTexture;
		_back.pixelInset = new Rect (0, 0, Screen.width * .093f, Screen.height * .152f);
	
		vehicle = GameObject.Find ("vehicle").guiTexture;
		// Screen.width / 2 is integer division, while / 1.3f on the height gives a float.
		vehicle.pixelInset = new Rect (0, 0, Screen.width / 2, Screen.height / 1.3f);
		
		
		title = GameObject.Find ("title").guiTexture;
		title.pixelInset = new Rect (0, 0, Screen.width / 9, Screen.width / 10);
		
		// These three slide straight to their full x, y, z targets over 1 second with no delay.
		iTween.MoveTo (_f_b.gameObject, iTween.Hash ("x", fbPos.x, "y", fbPos.y, "z", fbPos.z, "time", 1.0f, "delay", 0, "easetype", "easeInStrong"));
		iTween.MoveTo (_sound.gameObject, iTween.Hash ("x", soundPos.x, "y", soundPos.y, "z", soundPos.z, "time", 1.0f, "delay", 0, "easetype", "easeInStrong"));
		iTween.MoveTo (_more.gameObject, iTween.Hash ("x", morePos.x, "y", morePos.y, "z", morePos.z, "time", 1.0f, "delay", 0, "easetype", "easeInStrong"));
		
		lboard = GameObject.Find ("lBorad").guiTexture;
		lboard.pixelInset = new Rect (0, 0, Screen.width / 9.5f, Screen.height / 4);
		
		
		
		// The noAds field is bound to the scene object named "gplus".
		noAds = GameObject.Find ("gplus").guiTexture;
		noAds.pixelInset = new Rect (0, 0, Screen.width / 13, Screen.width / 14);
		
		bribevia = GameObject.Find ("webaddress").guiTexture;
		bribevia.pixelInset = new Rect (0, 0, Screen.width / 4, Screen.width / 12);
		
		
		iTween.FadeTo (title.gameObject, iTween.Hash ("alpha", 1, "time", 1, "delay", .2f, "easetype", "easeincubic"));
		iTween.ScaleTo (title.gameObject, iTween.Hash ("x", .1, "y", .1, "time", 1, "delay", 0, "easetype", "easeOutElastic"));
		iTween.MoveTo (title.gameObject, iTween.Hash ("y", _titlePos.y, "time", 1, "delay", 0, "easetype", "easeOutElastic"));
		iTween.MoveTo (lboard.gameObject, iTween.Hash ("y", _lboardpos.y, "time", .5f, "delay", 1, "easetype", "easeOutQuint"));
		// Like the other delayed tweens, these move only on y, after a 1 second delay.
		iTween.MoveTo (noAds.gameObject, iTween.Hash ("y", _noadPos.y, "time", 1, "delay", 1, "easetype", "EaseInOutElastic"));
		iTween.MoveTo (bribevia.gameObject, iTween.Hash ("y", _timuzpos.y, "time", .5f, "delay", 1, "easetype", "easeOutQuint"));
	
		// Must run after Buybtn1 and Buybtn2 are found, since it toggles them.
		checkLocks ();
	}
	
	
	void OnEnable ()
	{
		// Each handler added here is removed in OnDisable. That keeps the static events from
		// calling this component once it is disabled or its scene is unloaded.
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
	}
	
	void OnDisable ()
	{
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
	}
	
	void checkLocks ()
	{
		
		// Buybtn1 hides when the NoAds preference is "true". Buybtn2 hides only when all five
		// carBuy flags are "true", so if any one is missing the button stays.
		if (PlayerPrefs.GetString (gameEnum.NoAds) == "true") {
			if (Buybtn1) {
				Buybtn1.gameObject.SetActive (false);
			}
		}
		if (PlayerPrefs.GetString ("carBuy2") == "true" && PlayerPrefs.GetString ("carBuy3") == "true" && PlayerPrefs.GetString ("carBuy4") == "true" && PlayerPrefs.GetString ("carBuy5") == "true" && PlayerPrefs.GetString ("carBuy6") == "true") {
			Buybtn2.gameObject.SetActive (false);
		}
	}
	
	void purchaseSucceededEvent (GooglePurchase purchase)
	{
		// Clearing the flag lets the next tap start another purchase.
		onTimeclick = false;
		
		
		// The noads branch only hides the button. The car branch also writes the five carBuy
		// flags, so checkLocks hides Buybtn2 on later loads too.
		if (purchase.productId == "com.galvidor.crazycitytaxi.noads") {
			Buybtn1.gameObject.SetActive (false);
		} else if (purchase.productId == "com.galvidor.crazycitytaxi.unlockallcars") {

			PlayerPrefs.SetString ("carBuy2", "true");
			PlayerPrefs.SetString ("carBuy3", "true");
			PlayerPrefs.SetString ("carBuy4", "true");
			PlayerPrefs.SetString ("carBuy5", "true");
			PlayerPrefs.SetString ("carBuy6", "true");
			Buybtn2.gameObject.SetActive (false);
		}
		checkLocks ();
		
	}
	
	void purchaseFailedEvent (string error)
	{
		// The flag is cleared so the player can tap again. The two ids are then queried so owned
		// items still unlock through queryInventorySucceededEvent.
		onTimeclick = false;
		string[] skuItems = new string[] {"com.galvidor.crazycitytaxi.noads","com.galvidor.crazycitytaxi.unlockallcars"};
		GoogleIAB.queryInventory(skuItems);
	}
	
	void queryInventoryFailedEvent (string error)
	{
		
	}
	
	void queryInventorySucceededEvent (List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	{
		// Logs the purchase and SKU counts, then dumps both lists for debugging.
		Debug.Log (string.Format ("queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));
		Prime31.Utils.logObject (purchases);
		Prime31.Utils.logObject (skus);
		
		// unlock the specific purchased item(s)
		foreach (GooglePurchase item in purchases) {
			if (item.productId == "com.galvidor.crazycitytaxi.noads") {
				PlayerPrefs.SetString (gameEnum.NoAds, "true");
				Buybtn1.gameObject.SetActive (false);
			}
			if (item.productId == "com.galvidor.crazycitytaxi.unlockallcars") {
				PlayerPrefs.SetString ("carBuy2", "true");
				PlayerPrefs.SetString ("carBuy3", "true");
				PlayerPrefs.SetString ("carBuy4", "true");
				PlayerPrefs.SetString ("carBuy5", "true");
				PlayerPrefs.SetString ("carBuy6", "true");
				Buybtn2.gameObject.SetActive (false);
			}
			
		}
		checkLocks ();
		
	}
	
	void Update ()
	{
		// Same hold-to-repeat input as the store screen: MovementControl runs on every frame the
		// button is down.
		if (Input.GetMouseButton (0)) {
			MovementControl (Input.mousePosition);
		}
		
	}
	
	void MovementControl (Vector2 position)
	{
		
		// This check does not return, so the buy checks below still run in the same call.
		if (_back.GetScreenRect ().Contains (position)) {
			Application.LoadLevel ("TruckSelection");
		
		}
		
		
		// Index 0 of allSkus pairs with Buybtn1 and index 1 with Buybtn2. onTimeclick is set right
		// after the call, so a Buybtn2 check in the same frame is skipped.
		if (Buybtn1.GetScreenRect ().Contains (position) && (!onTimeclick) && Buybtn1.gameObject.activeInHierarchy == true) {
		
			GoogleIAB.purchaseProduct (IntegerInApps.Instance.allSkus [0]);
			onTimeclick = true;	
			
		}
		if (Buybtn2.GetScreenRect ().Contains (position) && (!onTimeclick) && Buybtn2.gameObject.activeInHierarchy == true) {
		
			GoogleIAB.purchaseProduct (IntegerInApps.Instance.allSkus [1]);
			onTimeclick = true;	
		}
	}
}
