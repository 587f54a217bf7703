/*
 * Tracks a scene's tasks in IsWorkDone. UpdateStatus marks one done, and once all are done, the
 * next Update runs completion a single time. Completion raises the unlock and played counters in
 * PlayerPrefs, flags AppController for the main-menu ad, and starts SceneCompletion, which plays
 * the particles and sound and loads level 3 after 2.5 seconds.
 */
using UnityEngine;
using System.Collections;

public class unlockScene : MonoBehaviour {
	
	private	bool isSceneComplete = false;

	public int sceneNumber;
	public bool[] IsWorkDone;

	public GameObject NextSceneIndication;
	public GameObject completionParticle;
	
	// Use this for initialization
	void Start () {
	
	}

	private IEnumerator SceneCompletion(){
		for(int i=0;i<completionParticle.transform.childCount;i++){
			
			completionParticle.transform.GetChild(i).transform.GetComponent<ParticleSystem>().Play();	
		}
			if(ProjectManager.MFX!=null)
			{
				ProjectManager.MFX.Play(SoundName.achievement);
			}
		yield return new WaitForSeconds(2.5f);
		Application.LoadLevel(3);
	}

	// Update is called once per frame
	void Update () {

		if (isSceneComplete) {
			Debug.Log("isSceneComplete");
			// The count stops growing at 8: a stored 7 becomes 8, and 8 stays.
			if(PlayerPrefs.GetInt("NumberOfUnlockScenes")<=7){
				PlayerPrefs.SetInt("NumberOfUnlockScenes",PlayerPrefs.GetInt("NumberOfUnlockScenes")+1);
			}
			StartCoroutine(SceneCompletion());
			showHint.Iscomplete=true;
			for(int i=0;i<IsWorkDone.Length;i++)
			{
				IsWorkDone[i]=false;
			}

			isSceneComplete = false;
			AppController.chartBoostMainMenu=true;
			NextSceneIndication.SetActive(true);
			// Example: sceneNumber 5 gives sceneNo 2; the branch below yields the same value.
			AppController.sceneNo = ((sceneNumber + 1) - 4);

			if (AppController.scenePlayedCount < sceneNumber +1) {
				AppController.scenePlayedCount = sceneNumber +1;
				AppController.sceneNo = AppController.scenePlayedCount - 4;
				PlayerPrefs.SetInt("ScenePlayed",AppController.scenePlayedCount);
				PlayerPrefs.Save();
			}
		}
	}

	void OnEnable(){
		for(int i=0;i<IsWorkDone.Length;i++)
		{
			IsWorkDone[i]=false;
		}
		isSceneComplete = false;
	}

	public void UpdateStatus(int indexNumber){
		Debug.Log("UpdateStatus");	
		if(ProjectManager.MFX!=null)
		{
			ProjectManager.MFX.Play(SoundName.achievement);
		}			
		bool allWorkDone = true;
		// An index outside the array throws before isSceneComplete is updated.
		IsWorkDone[indexNumber] = true;
		for(int i = 0;i<IsWorkDone.Length;i++){
			if(!IsWorkDone[i]){
				allWorkDone = false;
			}
		}
		isSceneComplete = allWorkDone;

	}


}
