/*
 * Moves a character in two legs: while canMove is true it walks toward dest1, otherwise while
 * canMoveOn is true toward finalDest1. Touching the object named taxi_new stops the first leg,
 * plays the door animation and sends openDoor to car_anim. The flags and anim are static, so every
 * instance shares them, and nothing in this class sets either flag true.
 */
using UnityEngine;

public class charExpression : MonoBehaviour
{
	
	public static bool canMove;
	public static bool canMoveOn;
	public static string anim = "static";
	public GameObject destination;
	public GameObject finalDest;
	public float movementSpeed = 2.5f;
	public float rotationSpeed = 45f;
	
	GameObject carInstance;
	GameObject secondTarget;
	
	void Start ()
	{
		destination = GameObject.Find ("dest1");
		finalDest = GameObject.Find ("finalDest1");
		carInstance = GameObject.Find ("car_anim");
	}
	
	void OnTriggerEnter (Collider charCol)
	{
		if (charCol.gameObject.name == "taxi_new") {
			// Only canMove is cleared, so the next leg starts once canMoveOn is true.
			canMove = false;
			anim = "doorOpen";
			changeAnim ();
			carInstance.SendMessage ("openDoor");
		}
	}
	
	void Update ()
	{
		if (canMove) {
			transform.LookAt (destination.transform);
			// Moves 2.5 units per second by default, at a rate independent of frame rate.
			transform.position += transform.forward * movementSpeed * Time.deltaTime;
			transform.rotation = Quaternion.RotateTowards (transform.rotation, Quaternion.LookRotation (destination.transform.position - transform.position), rotationSpeed * Time.deltaTime);
		} else if (canMoveOn) {
			transform.LookAt (finalDest.transform);
			transform.position += transform.forward * movementSpeed * Time.deltaTime;
			transform.rotation = Quaternion.RotateTowards (transform.rotation, Quaternion.LookRotation (finalDest.transform.position - transform.position), rotationSpeed * Time.deltaTime);
		}
	}
	
	public void changeAnim ()
	{
		
		// Any other anim value matches no case and plays nothing.
		switch (anim) {
		
		case "static":
			animation.Play ("static_1");
			break;
		case "walk":
			animation.Play ("walk1");
			
			break;
		case "doorOpen":
			animation.Play ("walk2");
			break;
		
		}
		
		
	}
}
