/*
 * Tests for the level's task tracker (unlockScene), the hint hand (showHint) and the clothing menu
 * (ExpandableItems) together with its pickers (GScroller). The constructor loads level 4, adds the
 * tracker with three open tasks, a hidden "Next" marker and a completion object holding Stars and
 * Hearts particles, and zeroes the shared AppController counters. Each test then drives frames,
 * task updates and messages through the engine helpers inherited from Level. Several checks read
 * static state (showHint flags, mainWorking.isClickAvailble, AppController fields) that persists
 * across tests, so the constructor resets what the assertions depend on.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LevelTests : Level
{
    unlockScene tasks;

    public LevelTests()
    {
        Application.LoadLevel(4);
        Sounds();
        tasks = Add<unlockScene>("sceneUnlock");
        tasks.sceneNumber = 4;
        tasks.IsWorkDone = new bool[3];
        tasks.NextSceneIndication = Make("Next", null, false);
        tasks.completionParticle = Make("Particles");
        Add<ParticleSystem>("Stars", tasks.completionParticle);
        Add<ParticleSystem>("Hearts", tasks.completionParticle);
        AppController.scenePlayedCount = 0;
        AppController.chartBoostMainMenu = false;
    }

    /// <summary>
    /// Marks all three tasks done between two frames, so the tracker sees a started level before
    /// the updates and processes completion after them.
    /// </summary>
    void DoAll()
    {
        Engine.Frame();
        for (int i = 0; i < 3; i++) tasks.UpdateStatus(i);
        Engine.Frame();
    }

    [Fact]
    public void TheLastTaskCompletesTheLevelAndUnlocksTheNext()
    {
        Engine.Frame();
        tasks.UpdateStatus(0);
        tasks.UpdateStatus(1);
        Engine.Frame();
        // After two of the three tasks the achievement sound is expected, while the next-scene
        // marker stays hidden until the last task.
        Assert.True(Playing(SoundName.achievement));
        Assert.False(tasks.NextSceneIndication.activeSelf);
        tasks.UpdateStatus(2);
        Engine.Frame();
        Assert.True(tasks.NextSceneIndication.activeSelf);
        Assert.True(GameObject.Find("Stars").GetComponent<ParticleSystem>().isPlaying && GameObject.Find("Hearts").GetComponent<ParticleSystem>().isPlaying);
        // With the counters zeroed in the constructor, finishing the level is expected to record
        // one unlocked scene, raise scenePlayedCount from 0 to 5 and set sceneNo to 1.
        Assert.Equal(1, PlayerPrefs.GetInt("NumberOfUnlockScenes"));
        Assert.Equal(5, AppController.scenePlayedCount);
        Assert.Equal(1, AppController.sceneNo);
        Assert.True(AppController.chartBoostMainMenu && showHint.Iscomplete);
        // The expected reload is delayed: at 2.4 s the level is still 4, and 0.2 s later level 3
        // is loaded.
        Engine.Run(2.4f);
        Assert.Equal(4, Application.loadedLevel);
        Engine.Run(0.2f);
        Assert.Equal(3, Application.loadedLevel);

        // The next start: the game's code loaded afresh reads what was saved.
        Engine.Reset();
        // A collectible AssemblyLoadContext loads a fresh copy of the game assembly whose static
        // fields start from their initializers, so reading 5 here shows the count came back from
        // saved data and not from the live static.
        System.Type restarted = new System.Runtime.Loader.AssemblyLoadContext(null, true)
            .LoadFromAssemblyPath(typeof(AppController).Assembly.Location).GetType("AppController");
        Assert.Equal(5, restarted.GetField("scenePlayedCount").GetValue(null));
    }

    [Fact]
    public void UnlockedScenesStopAtEightAndTheHighMarkNeverFalls()
    {
        // Starts with 8 unlocked scenes and a played count of 9 to check that completion neither
        // pushes the unlocked count past 8 nor lowers the higher played mark.
        PlayerPrefs.SetInt("NumberOfUnlockScenes", 8);
        AppController.scenePlayedCount = 9;
        DoAll();
        Assert.Equal(8, PlayerPrefs.GetInt("NumberOfUnlockScenes"));
        Assert.Equal(9, AppController.scenePlayedCount);
        Assert.Equal(0, PlayerPrefs.GetInt("ScenePlayed"));
        Assert.Equal(1, AppController.sceneNo);
    }

    [Fact]
    public void EnablingTheLevelClearsItsTasks()
    {
        Engine.Frame();
        tasks.UpdateStatus(1);
        // Toggling the object off and on runs its enable logic, which is expected to reset every
        // task flag, including task 1 set just before.
        tasks.gameObject.SetActive(false);
        tasks.gameObject.SetActive(true);
        Assert.DoesNotContain(true, tasks.IsWorkDone);
    }

    /// <summary>
    /// Builds a hint whose hand starts hidden and whose three positions have x = 1, 2, 3, one per
    /// task; the indexes in skip are left out when the hint picks a task.
    /// </summary>
    showHint Hint(params int[] skip)
    {
        showHint hint = Add<showHint>("Hint");
        hint.Hand = Make("Hand", null, false);
        hint.position = new[] { new Vector2(1, 0), new Vector2(2, 0), new Vector2(3, 0) };
        hint.unlcScene = tasks.gameObject;
        hint.timeDelay = 1;
        hint.SkipIndex = new List<int>(skip);
        return hint;
    }

    [Fact]
    public void TheHintShowsTheFirstUnfinishedTaskNotSkippedUntilATouch()
    {
        showHint hint = Hint(1);
        Engine.Frame();
        tasks.UpdateStatus(0);
        Engine.Run(0.9f);
        Assert.False(hint.Hand.activeSelf);
        Engine.Run(0.2f);
        Assert.True(hint.Hand.activeSelf && showHint.isHintShow);
        // Task 0 is done and task 1 is skipped, so the first eligible task is 2 and the hint is
        // expected to move to its x of 3. With timeDelay 1, the hand is still hidden at 0.9 s and
        // appears by 1.1 s.
        Assert.Equal(3, hint.transform.position.x);
        // A tap anywhere, here at (9, 9) where nothing is tappable, is expected to hide the hand
        // and clear isHintShow.
        Tap(9, 9);
        Assert.False(hint.Hand.activeSelf || showHint.isHintShow);
    }

    [Fact]
    public void NoHintWhileAPanelHoldsTheTapLockOrTheLevelIsComplete()
    {
        showHint hint = Hint();
        Add<mainWorking>("Item").MainItem = Make("Panel", null, false);
        Engine.Frame();
        // A false tap lock stands for an open panel and must hold the hint back; after the lock is
        // released, a completed level must also keep it hidden.
        mainWorking.isClickAvailble = false;
        Engine.Run(2);
        Assert.False(hint.Hand.activeSelf);
        mainWorking.isClickAvailble = true;
        DoAll();
        Engine.Run(2);
        Assert.False(hint.Hand.activeSelf);
    }

    /// <summary>
    /// The back button starts with both its button and sprite disabled, so Shown is true only once
    /// code enables both.
    /// </summary>
    GameObject BackButton()
    {
        GameObject back = Make("BackButton");
        back.AddComponent<tk2dButton>().enabled = false;
        back.AddComponent<SpriteRenderer>().enabled = false;
        back.AddComponent<BoxCollider>();
        return back;
    }

    bool Shown(GameObject back) { return back.GetComponent<tk2dButton>().enabled && back.GetComponent<SpriteRenderer>().enabled; }

    /// <summary>
    /// The two child buttons are the menu's transform children 0 and 1, and each matches the item
    /// panel at the same index in Items; both panels start hidden.
    /// </summary>
    ExpandableItems Menu(bool babyRoom)
    {
        ExpandableItems menu = Add<ExpandableItems>("Expandable Items");
        Make("ShirtsButton", menu.gameObject);
        Make("PantsButton", menu.gameObject);
        menu.Items = new[] { Make("Shirts", null, false), Make("Pants", null, false) };
        menu.isBabyRoom = babyRoom;
        return menu;
    }

    [Fact]
    public void PickersDressTheBabyMarkTheTaskAndBringTheMenuBack()
    {
        GameObject back = BackButton();
        ExpandableItems menu = Menu(false);
        string[] targets = { "Shirt", "Pant", "Hat" };
        foreach (string target in targets) Make(target).AddComponent<SpriteRenderer>();
        Engine.Frame();
        for (int i = 0; i < 3; i++)
        {
            // Each round reopens the shirts panel, attaches a picker whose Path forms sprite names
            // such as "shirt (" + 1 + ")", and sends the picker message for one target. The test
            // expects the sprite to change, task i to be marked, the menu buttons to return and
            // the back button to show.
            menu.SendMessage("ItemClicked", 0);
            GScroller picker = menu.Items[0].AddComponent<GScroller>();
            picker.Path = targets[i].ToLower() + " (";
            picker.SendMessage("K_Element" + targets[i], 1);
            Object.Destroy(picker);
            Assert.Equal(targets[i].ToLower() + " (1)", GameObject.Find(targets[i]).GetComponent<SpriteRenderer>().sprite.name);
            Assert.True(tasks.IsWorkDone[i]);
            Assert.True(menu.transform.GetChild(0).gameObject.activeSelf && !menu.Items[0].activeSelf);
            Assert.True(Shown(back));
        }
        Engine.Frame();
        Assert.True(tasks.NextSceneIndication.activeSelf);

        // The back button is disabled first so that the following assertion proves the plain
        // ElementClicked path enables it again.
        back.GetComponent<tk2dButton>().enabled = false;
        Make("shirt").AddComponent<SpriteRenderer>();
        GScroller shirts = Add<GScroller>("Shirts");
        shirts.Path = "shirt (";
        shirts.SendMessage("ElementClicked", 2);
        Assert.Equal("shirt (2)", GameObject.Find("shirt").GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(Shown(back));
    }

    [Fact]
    public void CarePickersGiveThePacifierAndTheSoundingToy()
    {
        // In the baby room the nipple picker is expected to mark task 0 and the toy picker task 1,
        // with the toy's AudioSource playing; task 2 stays open.
        tasks.IsWorkDone = new bool[3];
        ExpandableItems menu = Menu(true);
        Make("DisplayNipple").AddComponent<SpriteRenderer>();
        GameObject toy = Make("DisplayToys");
        toy.AddComponent<SpriteRenderer>();
        toy.AddComponent<AudioSource>();
        GScroller nipples = Add<GScroller>("Nipples");
        nipples.Path = "nipple (";
        GScroller toys = Add<GScroller>("Toys");
        toys.Path = "toy (";
        Engine.Frame();
        menu.SendMessage("ItemClicked", 1);
        nipples.SendMessage("C_ElementNipple", 1);
        toys.SendMessage("C_ElementToys", 1);
        Assert.Equal("nipple (1)", GameObject.Find("DisplayNipple").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("toy (1)", toy.GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(toy.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(new[] { true, true, false }, tasks.IsWorkDone);
        Assert.True(menu.transform.GetChild(1).gameObject.activeSelf);
    }

    [Fact]
    public void TheItemMenuShowsOneItemAndHidesTheBackButtonOutsideTheBabyRoom()
    {
        GameObject back = BackButton();
        back.GetComponent<tk2dButton>().enabled = true;
        back.GetComponent<SpriteRenderer>().enabled = true;
        ExpandableItems menu = Menu(false);
        Engine.Frame();
        // Outside the baby room, opening item 1 is expected to hide both menu buttons and the back
        // button and to show only that item's panel.
        menu.SendMessage("ItemClicked", 1);
        Assert.False(menu.transform.GetChild(0).gameObject.activeSelf || menu.transform.GetChild(1).gameObject.activeSelf || menu.Items[0].activeSelf);
        Assert.True(menu.Items[1].activeSelf);
        Assert.False(back.GetComponent<tk2dButton>().enabled || back.GetComponent<SpriteRenderer>().enabled);

        // SetChildrens(true) brings the buttons back and hides the open panel; in the baby room
        // the back button is expected to stay shown after a click.
        menu.SetChildrens(true);
        Assert.True(menu.transform.GetChild(0).gameObject.activeSelf && !menu.Items[1].activeSelf);
        menu.isBabyRoom = true;
        back.GetComponent<tk2dButton>().enabled = true;
        back.GetComponent<SpriteRenderer>().enabled = true;
        menu.SendMessage("ItemClicked", 0);
        Assert.True(Shown(back));
    }
}
