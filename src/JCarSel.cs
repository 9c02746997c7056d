/*
 * Keeps the object aimed at carTransform and eases it toward the car plus the adjust offset until
 * actives is set. After that, it orbits the car about world up at 20 degrees per second.
 */
using UnityEngine;
using System.Collections;

public class JCarSel : MonoBehaviour {
	public float adjustX, adjustY,adjustZ;
	Transform rAround;
	public Transform carTransform;
	bool actives;
	// Use this for initialization
	void Start () {
		rAround = carTransform;
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.LookAt(carTransform);
		// Starts a fresh one-second timer every frame, and the first one to finish sets actives.
		StartCoroutine("StartArounding");
		RotateAround();
	}
	
	IEnumerator StartArounding()
	{
		yield return new WaitForSeconds(1f);
		actives = true;
	}
	
	void RotateAround()
	{
		if(actives)
		{
			transform.LookAt(rAround);
			transform.RotateAround(carTransform.position,Vector3.up, 20 * Time.deltaTime);
		}
		else
		{
				transform.position = Vector3.Lerp(transform.position,new Vector3(carTransform.transform.position.x + adjustX,carTransform.transform.position.y + adjustY,carTransform.transform.position.z + adjustZ),Time.deltaTime * 2);
		}
	}
}
