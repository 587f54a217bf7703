/*
 * Checks the main-menu scripts: the back-key dialogs, ad removal, the link check, the sound
 * switch, the background music and analytics logging. The constructor loads level 1 and clears the
 * dialog flag; Home builds one collider button and one UI button, a DialogHandler with three
 * hidden dialogs, and runs a frame. ButtonsOn tells whether both kinds of button have been
 * switched back on.
 */
using UnityEngine;
using Xunit;

public class HomeTests : Level
{
    DialogHandler dialogs;
    GameObject boxButton, uiButton;

    public HomeTests()
    {
        Application.LoadLevel(1);
        AppController.isDialogue = false;
    }

    void Home()
    {
        // The two buttons differ in kind so the tests can check both a collider and a UI Button
        // get disabled and re-enabled.
        boxButton = Make("Play");
        boxButton.AddComponent<BoxCollider>();
        uiButton = Make("More");
        uiButton.AddComponent<UnityEngine.UI.Button>();
        dialogs = Add<DialogHandler>("Dialogs");
        dialogs.ExitDialog = Make("Exit", null, false);
        dialogs.RateUsDialog = Make("RateUs", null, false);
        dialogs.adFreeDialog = Make("AdFree", null, false);
        dialogs.ButtonsToDeactivate = new[] { boxButton, uiButton };
        Engine.Frame();
    }

    bool ButtonsOn { get { return boxButton.GetComponent<BoxCollider>().enabled && uiButton.GetComponent<UnityEngine.UI.Button>().enabled; } }

    [Fact]
    public void EscapeAsksForARatingUntilRatedThenOffersExit()
    {
        Home();
        // The key is released and then a frame runs so Update sees it; the first Escape opens the
        // rating dialog and disables every listed button.
        Engine.KeyUp(KeyCode.Escape);
        Engine.Frame();
        Assert.True(dialogs.RateUsDialog.activeSelf);
        Assert.False(dialogs.ExitDialog.activeSelf || boxButton.GetComponent<BoxCollider>().enabled || uiButton.GetComponent<UnityEngine.UI.Button>().enabled);

        // Sent twice, the rating opens the store only once, saves RateUs as 1, closes the dialog
        // and restores the buttons.
        dialogs.SendMessage("GoToPlayStore");
        dialogs.SendMessage("GoToPlayStore");
        Assert.Single(Application.openedURLs);
        Assert.Equal(1, PlayerPrefs.GetInt("RateUs"));
        Assert.False(dialogs.RateUsDialog.activeSelf);
        Assert.True(ButtonsOn);

        // Once rated, Escape opens the exit dialog instead; CloseDialog hides both it and the
        // ad-free dialog.
        Engine.KeyUp(KeyCode.Escape);
        Engine.Frame();
        Assert.True(dialogs.ExitDialog.activeSelf);
        Assert.False(dialogs.RateUsDialog.activeSelf);
        dialogs.ShowAdFreeDialog();
        Assert.True(dialogs.adFreeDialog.activeSelf);
        dialogs.SendMessage("CloseDialog");
        Assert.False(dialogs.ExitDialog.activeSelf || dialogs.adFreeDialog.activeSelf);
        Assert.True(ButtonsOn);

        dialogs.Privacy();
        // Privacy opens a second link and ExitApplication quits; PlayButton then loads level 2.
        dialogs.SendMessage("ExitApplication");
        Assert.Equal(2, Application.openedURLs.Count);
        Assert.True(Application.isQuit);
        dialogs.SendMessage("PlayButton");
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void EscapeIsIgnoredOffHomeAndWhileADialogIsFlagged()
    {
        Home();
        // Escape is ignored while the dialog flag is set and, with it cleared, on any level but
        // home: no dialog opens and the buttons stay on.
        AppController.isDialogue = true;
        Engine.KeyUp(KeyCode.Escape);
        Engine.Frame();
        Application.loadedLevel = 2;
        AppController.isDialogue = false;
        Engine.KeyUp(KeyCode.Escape);
        Engine.Frame();
        Assert.False(dialogs.RateUsDialog.activeSelf || dialogs.ExitDialog.activeSelf);
        Assert.True(ButtonsOn);
    }

    [Fact]
    public void AdFreeHomeRemovesTheAds()
    {
        // RemoveAds is saved and the objects are made before Home, so its frame sees both; the
        // banner is destroyed and the five listed objects removed, while Banner7, outside the
        // list, is kept.
        PlayerPrefs.SetInt("RemoveAds", 1);
        GoogleMobileAdsDemoScript admob = Add<GoogleMobileAdsDemoScript>("AdMob");
        foreach (string name in new[] { "ad-free", "Canvas Potrait", "Check Links", "Banner1", "Banner6" }) Make(name);
        GameObject banner7 = Make("Banner7");
        Home();
        Assert.True(admob.bannerDestroyed);
        foreach (string name in new[] { "ad-free", "Canvas Potrait", "Check Links", "Banner1", "Banner6" }) Assert.Null(GameObject.Find(name));
        Assert.True(banner7 != null);
    }

    /// <summary>
    /// A banner registered through ActiveThisInScene, then the link checker; Home runs the frame in
    /// which both start.
    /// </summary>
    GameObject LinkChecked()
    {
        GameObject banner = Make("Banner");
        banner.AddComponent<ActiveThisInScene>();
        Add<CheckLink>("Check Links");
        Home();
        return banner;
    }

    [Fact]
    public void OfflineTheRegisteredObjectIsHidden()
    {
        // No reachability is set here, so the test uses the value left by the reset and expects
        // the banner hidden.
        GameObject banner = LinkChecked();
        Assert.False(banner.activeSelf);
    }

    [Fact]
    public void OnlineTheRegisteredObjectStays()
    {
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        GameObject banner = LinkChecked();
        Assert.True(banner.activeSelf);
    }

    GenericSoundOnOff SoundSwitch(int level)
    {
        // The level is loaded first so the switch starts knowing which music to play; the sprites
        // are ordered on, off.
        Application.LoadLevel(level);
        Sounds();
        GenericSoundOnOff soundSwitch = Add<GenericSoundOnOff>("Sound");
        soundSwitch.gameObject.AddComponent<SpriteRenderer>();
        soundSwitch.OnOffSprites = new[] { new Sprite { name = "on" }, new Sprite { name = "off" } };
        Engine.Frame();
        return soundSwitch;
    }

    [Fact]
    public void SoundSwitchMutesAndRestoresTheMusic()
    {
        GenericSoundOnOff soundSwitch = SoundSwitch(1);
        Assert.True(Playing(SoundName.BGM_Main_Menu));
        // On level 1 the main-menu music plays on a looping source.
        Assert.True(ProjectManager.MFX.gameObject.GetComponent<AudioSource>().loop);

        // Muting shows "off", stops the music and keeps later sounds from playing; unmuting shows
        // "on" and restarts the music.
        soundSwitch.SendMessage("SoundOnOff");
        Assert.Equal("off", soundSwitch.GetComponent<SpriteRenderer>().sprite.name);
        Assert.False(Playing(SoundName.BGM_Main_Menu));
        ProjectManager.MFX.Play(SoundName.babyCry);
        Assert.False(Playing(SoundName.babyCry));

        soundSwitch.SendMessage("SoundOnOff");
        Assert.Equal("on", soundSwitch.GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(Playing(SoundName.BGM_Main_Menu));
        soundSwitch.SendMessage("SoundOnOff");
        // After a third toggle the mute survives an engine reset, so FuKSound in PlayerPrefs holds
        // the muted state as 1.
        Engine.Reset();
        Assert.Equal(1, PlayerPrefs.GetInt("FuKSound"));
    }

    [Fact]
    public void EachLevelGetsItsMusicAndAMutedStartStaysSilent()
    {
        // Level 2 and level 5 each get their own track, and loading level 5 leaves the earlier
        // tracks stopped; with FuKSound saved as 1, the home switch starts on "off" with no music.
        SoundSwitch(2);
        Assert.True(Playing(SoundName.BGM_Level_Selection));
        SoundSwitch(5);
        Assert.True(Playing(SoundName.BGM_Game_Play));
        Assert.False(Playing(SoundName.BGM_Main_Menu) || Playing(SoundName.BGM_Level_Selection));
        PlayerPrefs.SetInt("FuKSound", 1);
        Assert.Equal("off", SoundSwitch(1).GetComponent<SpriteRenderer>().sprite.name);
        Assert.False(Playing(SoundName.BGM_Main_Menu));
    }

    SoundInit Music()
    {
        SoundInit music = Add<SoundInit>("GamePlayM");
        music.SoundClip = new AudioClip { name = "theme" };
        Engine.Frame();
        return music;
    }

    [Fact]
    public void BackgroundMusicStartsOnceAndSurvivesLevelsUntilAudioClearsIt()
    {
        // AudioBegin and IsMusick are static, so they are set before the first SoundInit starts.
        SoundInit.AudioBegin = false;
        AppController.IsMusick = true;
        SoundInit first = Music();
        Assert.True(first.SoundSource.isPlaying && first.SoundSource.loop);
        Application.LoadLevel(2);
        // The first music object survives the level load and keeps playing; a second SoundInit
        // adds no AudioSource of its own.
        SoundInit second = Music();
        Assert.True(first != null);
        Assert.Null(second.GetComponent<AudioSource>());

        Application.LoadLevel(3);
        // An Audio object destroys the surviving music object, after which a new SoundInit plays
        // again.
        Add<Audio>("Audio");
        Engine.Frame();
        Assert.True(first == null);
        Assert.True(Music().SoundSource.isPlaying);
    }

    [Fact]
    public void MoreGamesAndTheAdFreePurchaseAreLoggedAndStayUnpaid()
    {
        GoogleAnalyticsV4 analytics = Add<GoogleAnalyticsV4>("GAv4");
        InAppBtn store = Add<InAppBtn>("OpenIAB");
        GAMoreGames moreGames = Add<GAMoreGames>("MoreGames");
        moreGames.callName = "Puzzles";
        IAPCaller purchase = Add<IAPCaller>("AdFreeButton");
        Engine.Frame();
        // Both events are logged in call order; the purchase only requests its product, so
        // RemoveAds stays 0.
        moreGames.OnClickedShowLog();
        purchase.CallUnityIAP();
        Assert.Equal(new[] { "MoreGames / Puzzles / MainMenu / 3", "AdFree / BuyButtonClicked / MainMenu / 3" }, analytics.events);
        Assert.Equal(new[] { "thispremium_pack" }, store.requested);
        Assert.Equal(0, PlayerPrefs.GetInt("RemoveAds"));
    }
}
