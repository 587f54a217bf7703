using UnityEngine;

public class GAMoreGames : MonoBehaviour {
    GoogleAnalyticsV4 obj;
    public string callName;
	// Use this for initialization
	void Start () {
        // Needs an object named "GAv4" to be in the scene.
        obj = GameObject.Find("GAv4").GetComponent<GoogleAnalyticsV4>();
	}

    public void OnClickedShowLog()
    {
        obj.LogEvent("MoreGames", callName, "MainMenu", 3);
    }
}
