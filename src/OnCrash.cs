using UnityEngine;

public class OnCrash : MonoBehaviour {
	public string messageTo, MessageWhat;
	// Use this for initialization
	void Start () {
		// Sends the message once at start and again on every trigger entry; a missing object named
		// messageTo throws here.
		GameObject.Find(messageTo).SendMessage(MessageWhat);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider collision)
	{
		GameObject.Find(messageTo).SendMessage(MessageWhat);
	}
}
