/*
 * Builds and animates a settings screen made of GUITextures and routes clicks on it. Start finds
 * each texture by scene name and sizes its pixel inset from the screen. It then starts iTween
 * moves, fades and scales that carry buttons and panels to viewport positions taken from literals
 * or from the Vector3 fields. Update passes each left-click position to MovementControl, which
 * opens sharing, returns to JMenu or shows more games.
 */
using UnityEngine;

public class settingsnew : MonoBehaviour
{
	private GUITexture _box;

	private GUITexture _f_b;

	private GUITexture _more;

	private GUITexture _sound;

	private GUITexture _back;

	private GUITexture vehicle;

	private GUITexture lboard;

	private GUITexture facebook;

	private GUITexture lvlcomtext;

	private GUITexture title;

    private GUITexture noAds;

    private GUITexture bribevia;

    private bool mgamesclicked  = false;
	
	/// <summary>
	/// These are viewport coordinates: x and y run from 0 to 1 across and up the screen, and z sets
	/// draw order among GUITextures.
	/// </summary>
	private Vector3 fbPos = new Vector3(0.16f, 0.23f, 3f);

	private Vector3 morePos = new Vector3(0.705f, 0.2116556f, 2f);

	private Vector3 soundPos = new Vector3(0.78f, 0.2116556f, 2f);

	private Vector3 _titlePos = new Vector3(0.08f, 0.25f, 1f);

	private Vector3 _lvlconboxpos = new Vector3(0.01f, 0.05f, 1f);

	private Vector3 _homepos = new Vector3(0.69f, 0.12f, 1f);

	private Vector3 _retrypos = new Vector3(0.23f, 0.388f, 1f);

	private Vector3 _mgamespos = new Vector3(0.82f, 0.12f, 1f);

	private Vector3 _mutepos = new Vector3(0.55f, 0.12f, 1f);

	private Vector3 _fbpos = new Vector3(0.15f, 0.38f, 1f);

	private Vector3 _lvlcomtxtpos = new Vector3(0.45f, 0.55f, 1f);

	private Vector3 _lvltxtpos = new Vector3(0.45f, 0.75f, 1f);

	private Vector3 _achpos = new Vector3(0.64f, 0.7f, 1f);

	private Vector3 _lboardpos = new Vector3(0.88f, 0.7f, 1f);

	private Vector3 _googlepos = new Vector3(0.69f, 0.71f, 1f);

    private Vector3 _noadPos = new Vector3(-0.1f, 0.38f, 1f);

    private Vector3 _timuzpos = new Vector3(0.64f, 0.35f, 1f);

    private Vector3 _copypos = new Vector3(0.64f, 0.02f, 1f);

    
	private void Start()
	{
		_box = GameObject.Find("box").guiTexture;
		// At 1920x1080 the box spans 1574x821 pixels, and the four small buttons below each get
		// 179x164.
		_box.pixelInset = new Rect(0f, 0f, Screen.width * 0.82f, Screen.height * 0.76f);
		_f_b = GameObject.Find("f_b").guiTexture;
		_f_b.pixelInset = new Rect(0f, 0f, Screen.width * 0.093f, Screen.height * 0.152f);
		_more = GameObject.Find("more").guiTexture;
		_more.pixelInset = new Rect(0f, 0f, Screen.width * 0.093f, Screen.height * 0.152f);
		_sound = GameObject.Find("sound").guiTexture;
		_sound.pixelInset = new Rect(0f, 0f, Screen.width * 0.093f, Screen.height * 0.152f);
		_back = GameObject.Find("back").guiTexture;
		_back.pixelInset = new Rect(0f, 0f, Screen.width * 0.093f, Screen.height * 0.152f);
		vehicle = GameObject.Find("vehicle").guiTexture;
		vehicle.pixelInset = new Rect(0f, 0f, Screen.width / 2, Screen.height / 1.3f);

		title = GameObject.Find("title").guiTexture;
		// Width sets both sides, so at 1920 wide the title is 213x192.
		title.pixelInset = new Rect(0f, 0f, Screen.width / 9, Screen.width / 10);

		// The three buttons slide over one second to a common height of 0.28, spaced at x 0.35,
		// 0.457 and 0.56. Only their z values come from the matching fields.
		iTween.MoveTo(_f_b.gameObject, iTween.Hash("x", 0.35f, "y", 0.28, "z", fbPos.z, "time", 1f, "delay", 0, "easetype", "easeInStrong"));
		iTween.MoveTo(_sound.gameObject, iTween.Hash("x", 0.56, "y", 0.28, "z", soundPos.z, "time", 1f, "delay", 0, "easetype", "easeInStrong"));
		iTween.MoveTo(_more.gameObject, iTween.Hash("x", 0.457, "y", 0.28, "z", morePos.z, "time", 1f, "delay", 0, "easetype", "easeInStrong"));
		lboard = GameObject.Find("lBorad").guiTexture;
		lboard.pixelInset = new Rect(0f, 0f, Screen.width / 9.5f, Screen.height / 4);


        // Held in noAds but found by the scene name "gplus". If that object is renamed, Find
        // returns null and the next line throws.
        noAds = GameObject.Find("gplus").guiTexture;
        noAds.pixelInset = new Rect(0f, 0, Screen.width / 13, Screen.width / 14);


        bribevia = GameObject.Find("webaddress").guiTexture;
        bribevia.pixelInset = new Rect(0f, 0, Screen.width / 4, Screen.width / 12);

        iTween.FadeTo(title.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", 0.2, "easetype", "easeincubic"));
		// The title scales to 0.1 while it drops to _titlePos.y, both with an elastic overshoot
		// over one second, and it fades in after 0.2 s.
		iTween.ScaleTo(title.gameObject, iTween.Hash("x", 0.1, "y", 0.1, "time", 1, "delay", 0, "easetype", "easeOutElastic"));
		iTween.MoveTo(title.gameObject, iTween.Hash("y", _titlePos.y, "time", 1, "delay", 0, "easetype", "easeOutElastic"));

		// Only y is animated, after a one-second delay. x keeps whatever position the scene gives
		// the object.
		iTween.MoveTo(lboard.gameObject, iTween.Hash("y", _lboardpos.y, "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));

        iTween.MoveTo(noAds.gameObject, iTween.Hash("y", _noadPos.y, "time", 1, "delay", 1, "easetype", "EaseInOutElastic"));

        // bribevia takes _timuzpos.y as its target height.
        iTween.MoveTo(bribevia.gameObject, iTween.Hash("y", _timuzpos.y, "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));


    }

    

    void Update()
	{
		
		if( Input.GetMouseButtonDown(0))
		{
			
			MovementControl(Input.mousePosition);
			
		}
		
	}
    
	/// <summary>
	/// The checks are independent ifs, so one click inside overlapping rectangles would trigger
	/// every matching action.
	/// </summary>
	void MovementControl(Vector2 position)
	{
		if (_f_b.GetScreenRect().Contains(position))
		{
			IntegerAdsManager.Instance.Share();
        }
		
		if (_back.GetScreenRect().Contains(position))
		{
			print("menu");
			Application.LoadLevel("JMenu");
		}
		
		if (_sound.GetScreenRect().Contains(position))
		{

		}
		if (_more.GetScreenRect().Contains(position))
		{
			IntegerAdsManager.Instance.ShowMoreGames();
		}

	}
}
