using UnityEngine;

public class Audio : MonoBehaviour {

	void Awake () {
		
		// Removes a leftover GamePlayM object and clears SoundInit.AudioBegin when one exists.
		GameObject goMuListner = GameObject.Find("GamePlayM");
		if(goMuListner){
			SoundInit.AudioBegin = false;
			Destroy(goMuListner);
		}
		
	}
	// Update is called once per frame
	void Update () {
	}

	void Start(){
	}
}
