using UnityEngine;
public class DestroyEffect : MonoBehaviour {
	public float times;
	// Use this for initialization
	void Start () {
		
		// Destroys the object after times seconds; zero destroys it at the end of the frame.
		Destroy(gameObject, times);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
