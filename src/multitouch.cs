/*
 * Turns touches, the left mouse button and the arrow keys into two static per-frame flags, accelG
 * and deAccelG, for other code to read. Each Update clears both flags and shows or hides the
 * on-screen button group to match newsmoothfollow.showbtns. It then sets a flag when a press lands
 * inside the drive or brake texture, or when Up or Down is held.
 */
using UnityEngine;

public class multitouch : MonoBehaviour
{
	public static bool accelG;

	public static bool deAccelG;

	public static bool gearG;

	public GUITexture Gbrake;

	public GUITexture GDrivee;

	private GameObject gearsetup;

	public bool DriveBackwards;

	public bool Drive;

	private int BTouchCount;

	private bool Released;

    public static GameObject controls;

	private void MovementControl(Vector2 position)
	{
        if (controls.activeInHierarchy == true)
        {

            if (GDrivee.GetScreenRect().Contains(position) && controls.activeInHierarchy == true)
            {
                accelG = true;
                print("accelaration");
            }
            if (Gbrake.GetScreenRect().Contains(position) && controls.activeInHierarchy == true)
            {
                deAccelG = true;
                print("deaccelaration");
            }
        }
	}

	private void Start()
	{
		gearG = false;
        // Both buttons scale with the screen. At 1920x1080 drive is 213x216 pixels and brake is
        // 160x135, with the integer widths truncated by division.
        GDrivee.pixelInset = new Rect(0, 0, Screen.width / 9, Screen.height / 5f);
        Gbrake.pixelInset = new Rect(0, 0, Screen.width / 12 , Screen.height / 8);

        // The button group starts hidden, and MovementControl ignores screen presses until
        // newsmoothfollow.showbtns shows it (Update).
        controls = GameObject.Find("NewPlayareabtns");
        controls.SetActive(false);
    }

	private void Update()
	{
		// Clearing the flags first makes them mean held this frame, so a released button reads
		// false again on the next frame.
		accelG = false;
		deAccelG = false;
        controls.SetActive(newsmoothfollow.showbtns);
        Input.multiTouchEnabled = true;
        for (int i = 0; i < Input.touchCount; i++)
        {
            MovementControl(Input.touches[i].position);
        }
        if (Input.GetMouseButton(0))
        {
            MovementControl(Input.mousePosition);
        }
        if (Input.GetKey(KeyCode.UpArrow))
        {
            accelG = true;
        }
        if (Input.GetKey(KeyCode.DownArrow))
        {
            deAccelG = true;
        }

    }

	private void OnMouseDrag()
	{
	}
}
