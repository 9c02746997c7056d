/*
 * Plays clip a on an AudioSource added at wake-up when the Sound preference is exactly 1, and
 * otherwise deactivates the object. With bgLoop set, it restarts playback whenever the source
 * stops.
 */
using UnityEngine;

public class BGOtherH : MonoBehaviour {
	private AudioSource bg ;
	public AudioClip a;
	public bool bgLoop;
	public float vol = 1f, panL = 0.4f;
	
	void Awake()
	{
		if(PlayerPrefs.GetInt("Sound") == 1)
		{
			gameObject.SetActive(true);
			bg = gameObject.AddComponent<AudioSource>();
			bg.playOnAwake = true;
			bg.clip = a;
			bg.panLevel = panL;
			bg.volume = vol;
			bg.loop = bgLoop;
			
			// The scale of 3 multiplies the source volume vol, but only for this one shot.
			bg.PlayOneShot(a,3f);
				
			
	    }
		else{
			gameObject.SetActive(false);
		}
	}

	void Start ()
	{
		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			bg.Stop();
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(bgLoop)
		{
		if(bg.isPlaying == false)
		{
			bg.Play();
			bg.panLevel = panL;
			bg.volume = vol;
		}
		}
		
	}
}
