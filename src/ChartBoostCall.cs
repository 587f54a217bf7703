/*
 * Keeps a Chartboost interstitial cached at the default location. On the first Start after
 * AppController.chartBoostMainMenu is raised, it shows that ad, or the AdMob object's interstitial
 * if none is ready. It then clears the flag, so one ad appears per raise.
 */
using UnityEngine;
using ChartboostSDK;


public class ChartBoostCall : MonoBehaviour {
		
    void Awake()

    {
       
        // Caching is requested only when no ad is ready, so one can load before Start needs it.
        if (!Chartboost.hasInterstitial(CBLocation.Default))
        {
            Chartboost.cacheInterstitial(CBLocation.Default);
        }
        if (!Chartboost.hasInterstitial(CBLocation.Default))
        {
            Chartboost.cacheInterstitial(CBLocation.Default);
        }
    }


    // Use this for initialization

	void Start () 
	{
		
		if(AppController.chartBoostMainMenu)
		{
			if (Chartboost.hasInterstitial(CBLocation.Default)) 
			{
				Chartboost.showInterstitial (CBLocation.Default);
			} 
			else 
			{
				GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
			}
			AppController.chartBoostMainMenu=false;
		}
	
		
        // Re-caches after a possible showing so the next raise has an ad ready.
        if (!Chartboost.hasInterstitial(CBLocation.Default))
        {
            Chartboost.cacheInterstitial(CBLocation.Default);
        }
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

    void ShowChartBoostMainMenu()
    {


        if (Chartboost.hasInterstitial(CBLocation.Default))
        {
            Chartboost.showInterstitial(CBLocation.Default);
        }


    }
    

}
