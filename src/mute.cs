using UnityEngine;

/// <summary>
/// Mute button: a press inside its own GUITexture turns mute1 over and sets the volume to 0 when
/// muted, 1 when not.
/// </summary>
public class mute : MonoBehaviour {
	public static bool mute1;

	void Update ()
	{
		if(Input.GetMouseButtonDown(0) && guiTexture.HitTest(Input.mousePosition))
		{
			mute1 = !mute1;
			AudioListener.volume = mute1 ? 0 : 1;
		}
	}
}
