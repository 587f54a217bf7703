/*
 * Starts the video ad SDK in an object kept across scenes and listens for its events while
 * enabled. Callers set the static simpleAd or rewardedAd flag before showing an ad. When a fully
 * watched rewarded ad finishes, the object named in the ObjectToFind preference receives
 * VideoWatched. Both flags are cleared after every finished ad.
 */
using UnityEngine;

public class InitializeVungle : MonoBehaviour {
    public static bool simpleAd = false, rewardedAd = false;
	// Use this for initialization
    void Start () 
    {
        // Keeps this object alive across scene loads, so its event handlers stay subscribed.
        DontDestroyOnLoad(this.gameObject);
        Vungle.init("YOUR_VUNGLE_APP_ID", "iosKey", "vungleTest");
	}
    void OnEnable()
    {

        // Paired with the removals in OnDisable, so a disabled or destroyed instance stops
        // receiving SDK events.
        Vungle.onAdStartedEvent += onAdStartedEvent;
        Vungle.onAdFinishedEvent += onAdFinishedEvent;
        Vungle.adPlayableEvent += adPlayableEvent;
    }
    void OnDisable()
    {
        Vungle.onAdStartedEvent -= onAdStartedEvent;
        Vungle.onAdFinishedEvent -= onAdFinishedEvent;
        Vungle.adPlayableEvent -= adPlayableEvent;
    }
    void onAdStartedEvent()
    {
        Debug.Log("onAdStartedEvent");
    }

    void onAdFinishedEvent(AdFinishedEventArgs arg)
    {
        
        if (arg.IsCompletedView == true &&  rewardedAd == true)
        {
            Debug.Log("It was a rewarded Ad");
            // The target's name must be saved in ObjectToFind before the ad; GameObject.Find
            // returns null when no object has that name.
            GameObject.Find(PlayerPrefs.GetString("ObjectToFind")).SendMessage("VideoWatched");
        }


        if (arg.IsCompletedView == true &&  simpleAd == true)
        {
            Debug.Log("It was a simple Ad");
        }
        // Because both flags reset here, each ad needs its flag set again before it is shown; an
        // unflagged ad gives no reward.
        simpleAd = false;
        rewardedAd = false;
        Debug.Log("onAdFinishedEvent. watched: " + arg.TimeWatched + ", length: " + arg.TotalDuration + ", isCompletedView: " + arg.IsCompletedView);
    }

    void adPlayableEvent(bool playable)
    {
        Debug.Log("adPlayableEvent: " + playable);
    }

	// Update is called once per frame
	void Update ()
    {
	
	}
}
