/*
 * Tests for the tappable item (mainWorking) that opens a panel, the panel's cross (closeMain), the
 * next-level button (soundPlayOnSceneUnlock) and the static clip players. The constructor builds
 * one scene for all of them: a back button and a dress button that start off, an eatable with an
 * enabled collider, a hidden foot panel whose cross is tappable at (5, 5), and an item tappable at
 * (0, 0) that owns the panel. The tests tap points, send messages or advance time, then read the
 * colliders, renderers and static flags that these components switch.
 */
using UnityEngine;
using Xunit;

public class PlayTests : Level
{
    mainWorking item;
    /// <summary>
    /// The panel is also listed in otherItems, next to Other, so opening it has to hide the other
    /// items while the panel itself ends up shown.
    /// </summary>
    GameObject panel, other, back, dress, eatable;

    public PlayTests()
    {
        Application.LoadLevel(4);
        back = Make("BackButton");
        back.AddComponent<BoxCollider>().enabled = false;
        dress = Make("dressBtn");
        dress.AddComponent<SpriteRenderer>().enabled = false;
        dress.AddComponent<BoxCollider>().enabled = false;
        eatable = Make("eatable");
        eatable.AddComponent<BoxCollider>();
        panel = Make("footPanel", null, false);
        closeMain cross = Add<closeMain>("Cross", panel);
        cross.main = panel;
        cross.isFootCross = true;
        Tappable(cross.gameObject, 5, 5);
        other = Make("Other");
        item = Add<mainWorking>("Item");
        Tappable(item.gameObject, 0, 0);
        item.MainItem = panel;
        item.otherItems = new[] { panel, other };
    }

    bool DressShown { get { return dress.GetComponent<SpriteRenderer>().enabled && dress.GetComponent<BoxCollider>().enabled; } }
    bool BackOn { get { return back.GetComponent<BoxCollider>().enabled; } }

    [Fact]
    public void ATapOpensThePanelAndItsCrossClosesIt()
    {
        GameObject upperbar = Make("Upperbar");
        Engine.Frame();
        // The test expects opening the panel to release the back and dress buttons, set the static
        // tap lock and disable the eatable's collider until the panel closes.
        Tap(0, 0);
        Assert.True(panel.activeSelf && !other.activeSelf);
        Assert.False(mainWorking.isClickAvailble);
        Assert.True(BackOn && DressShown);
        Assert.False(eatable.GetComponent<BoxCollider>().enabled);

        // The back collider is switched off before the cross is tapped, so a true BackOn
        // afterwards shows that closing the panel turned it on again. The Upperbar is expected to
        // end with an x scale of 0.
        back.GetComponent<BoxCollider>().enabled = false;
        Tap(5, 5);
        Assert.False(panel.activeSelf);
        Assert.True(mainWorking.isClickAvailble && BackOn && eatable.GetComponent<BoxCollider>().enabled);
        Assert.Equal(0, upperbar.transform.localScale.x);
    }

    [Fact]
    public void AnOpenPanelLocksTheOtherItems()
    {
        mainWorking second = Add<mainWorking>("Second");
        Tappable(second.gameObject, 2, 0);
        second.MainItem = Make("SecondPanel", null, false);
        second.otherItems = new GameObject[0];
        second.ExtraButtons = true;
        Engine.Frame();
        // OnClick sets the static lock, so the first tap on the second item is expected to do
        // nothing; after the lock is cleared by hand, the tap opens it. ExtraButtons is expected
        // to keep the back and dress buttons off.
        item.SendMessage("OnClick");
        Tap(2, 0);
        Assert.False(second.MainItem.activeSelf);
        mainWorking.isClickAvailble = true;
        Tap(2, 0);
        Assert.True(second.MainItem.activeSelf);
        Assert.False(BackOn || DressShown);
    }

    [Fact]
    public void TheDressButtonShowsForThreeSecondsEveryTen()
    {
        Engine.Frame();
        // The dress button is hidden at 9.9 s and shown by 10.1 s; it is still shown at 12.9 s and
        // hidden again by 13.1 s.
        Engine.Run(9.9f);
        Assert.False(DressShown);
        Engine.Run(0.2f);
        Assert.True(DressShown);
        Engine.Run(2.8f);
        Assert.True(DressShown);
        Engine.Run(0.2f);
        Assert.False(DressShown);
    }

    [Fact]
    public void TheScrollerSwitchShowsOneScrollerAtATime()
    {
        item.dressUpRef = Make("DressUpScroller");
        item.eatableObject = Make("EatableScroller");
        Engine.Frame();
        // The argument selects the scroller: 2 shows the eatable one, 1 the dress-up one and 0
        // neither, and the back button comes on only with 0.
        item.ActiveDressUpScroller(2);
        Assert.True(item.eatableObject.activeSelf && !item.dressUpRef.activeSelf);
        Assert.False(BackOn);
        item.ActiveDressUpScroller(1);
        Assert.True(item.dressUpRef.activeSelf && !item.eatableObject.activeSelf);
        item.ActiveDressUpScroller(0);
        Assert.False(item.dressUpRef.activeSelf || item.eatableObject.activeSelf);
        Assert.True(BackOn);
    }

    soundPlayOnSceneUnlock NextButton()
    {
        // Sets sceneNo to 2 before the button starts, and the button is tappable at (0, 3).
        AppController.sceneNo = 2;
        soundPlayOnSceneUnlock next = Add<soundPlayOnSceneUnlock>("Next");
        Tappable(next.gameObject, 0, 3);
        Engine.Frame();
        return next;
    }

    [Fact]
    public void TheNextLevelButtonSoundsAndLoadsTheUnlockedLevel()
    {
        soundHandLer sounds = Add<soundHandLer>("Sounds");
        sounds.gameObject.AddComponent<AudioSource>();
        sounds.sound = new[] { new AudioClip { name = "a" }, new AudioClip { name = "b" } };
        soundPlayOnSceneUnlock next = NextButton();
        // playSound with soundNumber 1 is expected to play clip "b" once, without looping, through
        // the soundHandLer's AudioSource.
        next.soundNumber = 1;
        next.SendMessage("playSound");
        AudioSource source = sounds.GetComponent<AudioSource>();
        Assert.True(source.isPlaying && !source.loop);
        Assert.Equal("b", source.clip.name);
        // A tap at (1, 1) misses the button and the level stays 4; tapping the button loads 6.
        Tap(1, 1);
        Assert.Equal(4, Application.loadedLevel);
        Tap(0, 3);
        Assert.Equal(6, Application.loadedLevel);
    }

    [Fact]
    public void OnSceneEightOnlyALitLampLetsThrough()
    {
        // With isScene8 set, the button works only while Lamp.isSleeping is false. The first lamp
        // tap sets it true and blocks the button; the second lamp tap is expected to let the next
        // button load 6.
        Lamp.isSleeping = false;
        Tappable(Make("Lamp"), 3, 3).gameObject.AddComponent<Lamp>();
        NextButton().isScene8 = true;
        Tap(3, 3);
        Assert.True(Lamp.isSleeping);
        Tap(0, 3);
        Assert.Equal(4, Application.loadedLevel);
        Tap(3, 3);
        Tap(0, 3);
        Assert.Equal(6, Application.loadedLevel);
    }

    [Fact]
    public void ClipPlayersPlayTheCurrentLevelsClips()
    {
        soundHandLer sounds = Add<soundHandLer>("Sounds");
        AudioSource source = sounds.gameObject.AddComponent<AudioSource>();
        sounds.sound = new[] { new AudioClip { name = "a" }, new AudioClip { name = "b" } };
        mamaBabySoundHandler mama = Add<mamaBabySoundHandler>("Mama");
        mama.gameObject.AddComponent<AudioSource>();
        mama.sound = new[] { new AudioClip { name = "old" } };
        Engine.Frame();
        // playClip and stopSound are static and are expected to act on the handler created in the
        // current level.
        soundHandLer.playClip(1, true);
        Assert.True(source.isPlaying && source.loop);
        Assert.Equal("b", source.clip.name);
        soundHandLer.stopSound();
        Assert.False(source.isPlaying);

        // After level 5 loads, a new mama handler is added, and the static playClip is expected to
        // use its "new" clip and source rather than the earlier handler's "old" clip.
        Application.LoadLevel(5);
        mama = Add<mamaBabySoundHandler>("Mama");
        source = mama.gameObject.AddComponent<AudioSource>();
        mama.sound = new[] { new AudioClip { name = "new" } };
        Engine.Frame();
        mamaBabySoundHandler.playClip(0, false);
        Assert.True(source.isPlaying && !source.loop);
        Assert.Equal("new", source.clip.name);
        mamaBabySoundHandler.stopSound();
        Assert.False(source.isPlaying);
    }
}
