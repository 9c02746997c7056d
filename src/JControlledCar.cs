using UnityEngine;

/// <summary>
/// The player car's values that the camera, the pause panel and the level read or set.
/// </summary>
public class JControlledCar : MonoBehaviour {
	public static int camview, currentlevel;
	public static bool passcamera, gamepause, isskip;
	public static GUITexture HelpPop, instructions;
}
