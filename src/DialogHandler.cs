/*
 * Manages the main menu's exit, rate-us and ad-free dialogs and the buttons behind them. At Start
 * it asks the registered ActiveThisInScene to run the link check. When the RemoveAds preference is
 * 1 it also removes the banner and the ad-related scene objects. In scene 1, Escape shows the
 * rate-us dialog until the player has rated and the exit dialog after that. Showing a dialog
 * disables ButtonsToDeactivate, and CloseDialog re-enables them.
 */
using UnityEngine;

public class DialogHandler : MonoBehaviour {

    public GameObject ExitDialog;
    public GameObject RateUsDialog;
    public GameObject adFreeDialog;
    /// <summary>
    /// Each entry is expected to carry either a BoxCollider or a UI Button; Enable_Disable_Buttons
    /// toggles whichever it finds.
    /// </summary>
    public GameObject[] ButtonsToDeactivate;


    void Start()
    {
        if(ProjectManager.activeInScene != null)
        {
            ProjectManager.activeInScene.ActivateThisObject(true);
        }
        if (PlayerPrefs.GetInt("RemoveAds") == 1)
        {
            GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().DestroyBanner();
            Destroy(GameObject.Find("ad-free"));
            Destroy(GameObject.Find("Canvas Potrait"));
            Destroy(GameObject.Find("Check Links"));
            // The loop runs i = 1 to 6, so it targets objects named Banner1 through Banner6.
            for (var i = 1; i < 7; i++)
            {
                Destroy(GameObject.Find("Banner"+i));
            }
        }
    }
	// Update is called once per frame
	void Update () {
        // While AppController.isDialogue is set, Escape is ignored entirely.
        if (!AppController.isDialogue)
        {
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                if (Application.loadedLevel == 1)
                {
                    Enable_Disable_Buttons(false);
                    // RateUs stays 0 until GoToPlayStore sets it to 1, so early Escape presses
                    // offer rating and later ones offer exit.
                    if (PlayerPrefs.GetInt("RateUs") == 0)
                    {
                        ShowRateUsDialog();
                    }
                    else
                    {
                        ShowExitDialog();   
                    }
                }
            }
        }
	}

    /// <summary>
    /// Hides all three dialogs whichever is open and gives input back to the background buttons.
    /// </summary>
    private void CloseDialog()
    {
        Debug.Log("CloseDialog");
        Enable_Disable_Buttons(true);
        ExitDialog.SetActive(false);
        RateUsDialog.SetActive(false);
        adFreeDialog.SetActive(false);
    }

    private void ExitApplication()
    {
        Application.Quit();
    }

    private void ShowExitDialog()
    {
        ExitDialog.SetActive(true);
        adFreeDialog.SetActive(false);
        RateUsDialog.SetActive(false);
    }

    private void ShowRateUsDialog()
    {
        Enable_Disable_Buttons(false);
        ExitDialog.SetActive(false);
        adFreeDialog.SetActive(false);
        RateUsDialog.SetActive(true);
    }
    public void ShowAdFreeDialog()
    {
        Enable_Disable_Buttons(false);
        ExitDialog.SetActive(false);
        RateUsDialog.SetActive(false);
        adFreeDialog.SetActive(true);
    }

    private void GoToPlayStore()
    {
        // Acts once: RateUs is set and saved in prefs before the store page opens, so later calls
        // do nothing.
        if (PlayerPrefs.GetInt("RateUs") == 0)
        {
            Debug.LogError("Going To PlayStore");
            PlayerPrefs.SetInt("RateUs", 1);
            CloseDialog();
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.newbornbaby");
        }
    }
    private void PlayButton()
    {
        Application.LoadLevel(2);
    }

    public void Enable_Disable_Buttons(bool value)
    {
        foreach(GameObject go in ButtonsToDeactivate)
        {
            // A BoxCollider takes precedence; objects without one get their UI Button toggled
            // instead.
            if (go.transform.GetComponent<BoxCollider>() != null)
            {
                go.transform.GetComponent<BoxCollider>().enabled = value;
            }
            else
            {
                go.transform.GetComponent<UnityEngine.UI.Button>().enabled = value;
            }
        }
    }
    public void Privacy()
    {
        Application.OpenURL("https://studio.example/privacy-policy");
    }
}
