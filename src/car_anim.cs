using UnityEngine;

/// <summary>
/// The taxi's door: charExpression and charExpression2 send openDoor when the taxi reaches them.
/// It plays the door clip and lets the waiting passengers walk on.
/// </summary>
public class car_anim : MonoBehaviour {
	void openDoor ()
	{
		animation.Play();
		charExpression.canMoveOn = true;
		charExpression2.canMoveOn = true;
	}
}
