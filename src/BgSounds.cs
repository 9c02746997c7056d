/*
 * Keeps a single looping background track alive across scene loads. The static JMenu.bgPlaying
 * flag stops later copies from creating a source. The playing object destroys itself once DBg is 1
 * or the TruckSelection scene is loaded.
 */
using UnityEngine;
using System.Collections;

public class BgSounds : MonoBehaviour {
	private AudioSource bg ;
	public AudioClip a;
	public float vol;
	bool checks;
	
	void Awake()
	{
		if(!JMenu.bgPlaying)
		{
			bg = gameObject.AddComponent<AudioSource>();
			bg.playOnAwake = true;
			bg.clip = a;
			bg.loop = true;
			bg.volume = vol;
			bg.panLevel = Random.Range(0.5f,0.95f);
			JMenu.bgPlaying = true;
			bg.loop = true;
			bg.Play();
			bg.panLevel = 0f;
			DontDestroyOnLoad(gameObject);
		}
	}

	void Start ()
	{
		checkSound();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(JMenu.bgPlaying)
		{
			if(PlayerPrefs.GetInt("DBg") == 1 || Application.loadedLevelName == "TruckSelection")
			{
				JMenu.bgPlaying = false;
				Destroy(gameObject);
			}
		}
		// Copies that found bgPlaying already set in Awake have no source, so this null check
		// skips them.
		if(bg != null)
		{
			if(bg.isPlaying == false)
			{
				bg.Play();
				bg.loop = true;
				bg.volume = vol;
			}
		}
		
		
	}
	IEnumerator checkSound()
	{
		yield return new WaitForSeconds(0.6f);
		checks = true;
	}
}
