/*
 * Each frame, moves the object 2% of the remaining distance toward follows plus the adjust
 * offsets. For example, 10 units away becomes 9.8, so the motion slows on approach.
 */
using UnityEngine;
using System.Collections;

public class CamMoveArd : MonoBehaviour {

	public Transform point1 ,point2 , follows;
	public bool followMe;
	Transform moveTo;
	public float adjustX,adjustY,adjustZ;
	
	void Start ()
	{
		moveTo = point1;
		StartCoroutine("StartFollow");
	}
	
	// Update is called once per frame
	void Update ()
	{
			transform.position = Vector3.Lerp(transform.position,new Vector3(follows.transform.position.x + adjustX,follows.transform.position.y + adjustY,follows.transform.position.z + adjustZ),0.02f);
		
	}
	
	/// <summary>
	/// Swaps moveTo to the other point once the object is within 0.1 units of point1 or point2.
	/// </summary>
	void CheckPos()
	{
		Vector3 p1 = transform.position - point1.transform.position;
		Vector3 p2 = transform.position - point2.transform.position;
		if(p1.magnitude < 0.1f)
		{
			moveTo = point2;		
		}
		if(p2.magnitude < 0.1f)
		{
			moveTo = point1;		
		}
	
	}
	
	IEnumerator DisableAnimator()
	{
		yield return new WaitForSeconds(11f);
		StartCoroutine("StartFollow");
	}
	/// <summary>
	/// Sets followMe 12 seconds after launch. DisableAnimator launches it after its own 11-second
	/// wait.
	/// </summary>
	IEnumerator StartFollow()
	{
		yield return new WaitForSeconds(12f);
		followMe = true;
	}
}
