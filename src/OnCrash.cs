using UnityEngine;

public class OnCrash : MonoBehaviour {
	public string messageTo, MessageWhat;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider collision)
	{
		GameObject.Find(messageTo).SendMessage(MessageWhat);
	}
}
