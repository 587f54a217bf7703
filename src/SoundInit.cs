/*
 * Starts looping background music once per run when AppController.IsMusick is true. The static
 * AudioBegin flag makes later instances skip setup, and DontDestroyOnLoad keeps the playing object
 * across scene loads.
 */
using UnityEngine;

public class SoundInit : MonoBehaviour {

	public static bool AudioBegin = false;
	public AudioClip SoundClip;


	[HideInInspector]
	public AudioSource SoundSource;

	// Use this for initialization
	void Awake () {

		if(!AudioBegin && AppController.IsMusick)
		{
			DontDestroyOnLoad(this.gameObject);
			SoundSource = gameObject.AddComponent<AudioSource>();
			SoundSource.loop = true;
			SoundSource.clip = SoundClip;
			SoundSource.volume = 1f;
			SoundSource.Play();
			AudioBegin = true;
		}
	}
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
