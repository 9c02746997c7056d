/*
 * After 12.5 seconds, enables CamMoveArd on this object and asks the main camera to run ShowMenu.
 */
using UnityEngine;
using System.Collections;

public class CamAnim : MonoBehaviour {
	
	void Start ()
	{
		StartCoroutine("DisableAnim");
	}

	IEnumerator DisableAnim()
	{
		yield return new WaitForSeconds (12.5f);
		GetComponent<CamMoveArd>().enabled = true;
		GameObject.FindWithTag("MainCamera").SendMessage("ShowMenu");
	}
	

	void Update ()
	{
		
	}
}
