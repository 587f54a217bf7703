/*
 * Shows an interstitial as soon as the object wakes, using Chartboost when one is cached and the
 * AdMob object otherwise, then in Start requests a Chartboost cache for the next showing.
 */
using UnityEngine;
using ChartboostSDK;

public class ChartBoostCallGameLoopEnd : MonoBehaviour {


    void Awake()

    {
        if (Chartboost.hasInterstitial(CBLocation.Default))
        {
            Chartboost.showInterstitial(CBLocation.Default);
        }
        else
        {   
			GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();            

        }

    }
  
    
  

    void Start()
    {
       

        if (!Chartboost.hasInterstitial(CBLocation.Default))
        {
            Chartboost.cacheInterstitial(CBLocation.Default);
        }

    }

}
