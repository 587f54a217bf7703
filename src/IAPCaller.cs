/*
 * Logs an analytics event for the buy click, then asks the InAppBtn on "OpenIAB" to buy the
 * premium pack.
 */
using UnityEngine;
using UnityEngine.UI;

public class IAPCaller : MonoBehaviour 
{
	GoogleAnalyticsV4 googleAnalytics;

	void Start()
	{
		// Must run before any click, because OnClickedShowLog uses this reference.
		googleAnalytics = GameObject.Find ("GAv4").GetComponent<GoogleAnalyticsV4> ();
	}

	public void CallUnityIAP() 
	{
		OnClickedShowLog ();
		Debug.LogError("UIAPCaller");
		GameObject.Find("OpenIAB").GetComponent<InAppBtn>().PurchaseCall("thispremium_pack");
	}

	public void OnClickedShowLog ()
	{
		googleAnalytics.LogEvent ("AdFree", "BuyButtonClicked", "MainMenu", 3);
	}


}
