// The start: plays the engine's part for one short run of the game's scripts on the stand-in engine.
// It builds the home level and one wardrobe level as their scenes hold them, ticks frames and gives the
// keys and button messages a player would, printing what the game's code makes of them.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Sets the parent before the active state, so an object made inactive under an active parent
    /// starts inactive. A null parent leaves a root object, and LoadLevel destroys every root not
    /// marked DontDestroyOnLoad, together with its children.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        // When an object is built inactive, the scripts added to it afterwards get no Awake or
        // OnEnable until SetActive(true) is called on it.
        go.SetActive(active);
        return go;
    }

    static SoundManager Sounds()
    {
        // Adds one SoundItem per SoundName value, each clip named after its value, so Playing
        // reports sounds by their enum names.
        SoundManager sounds = Make("SoundManager").AddComponent<SoundManager>();
        foreach (SoundName sound in Enum.GetValues(typeof(SoundName)))
        {
            sounds.soundItem.Add(new SoundItem { soundName = sound, soundClip = new AudioClip { name = sound.ToString() } });
        }
        return sounds;
    }

    static string Playing(SoundManager sounds)
    {
        return string.Join(", ", sounds.gameObject.GetComponents<AudioSource>().Where(s => s.isPlaying).Select(s => s.clip.name));
    }

    public static void Main()
    {
        // Reads PlayerPrefs.txt from an earlier run, where a missing key gives 0.
        // AppController.scenePlayedCount reads the same key on first use, so here it matches
        // ScenePlayed.
        Console.WriteLine("Saved so far: ScenePlayed " + PlayerPrefs.GetInt("ScenePlayed") + ", unlocked scenes "
            + PlayerPrefs.GetInt("NumberOfUnlockScenes") + ", AppController.scenePlayedCount " + AppController.scenePlayedCount);

        // Level 1, home.
        Application.LoadLevel(1);
        // These objects are built after LoadLevel, so their scripts' Awake and OnEnable wait for
        // the next Engine.Frame, and every field set below is in place by then.
        SoundManager sounds = Sounds();
        GameObject soundButton = Make("SoundButton");
        soundButton.AddComponent<SpriteRenderer>();
        soundButton.AddComponent<GenericSoundOnOff>().OnOffSprites = new[] { new Sprite { name = "sound-on" }, new Sprite { name = "sound-off" } };
        GameObject play = Make("PlayButton");
        play.AddComponent<BoxCollider>();
        DialogHandler dialogs = Make("Dialogs").AddComponent<DialogHandler>();
        dialogs.ExitDialog = Make("ExitDialog", null, false);
        dialogs.RateUsDialog = Make("RateUsDialog", null, false);
        dialogs.adFreeDialog = Make("AdFreeDialog", null, false);
        dialogs.ButtonsToDeactivate = new[] { play };
        // Wakes the whole level (Awake, then OnEnable), then runs Start and Update once.
        Engine.Frame();
        Console.WriteLine("Home: playing " + Playing(sounds));
        // The key counts only during the next frame, which clears it at its end.
        Engine.KeyUp(KeyCode.Escape);
        Engine.Frame();
        Console.WriteLine("Escape: rate-us dialog shown " + dialogs.RateUsDialog.activeSelf + ", play button takes taps " + play.GetComponent<BoxCollider>().enabled);
        // SendMessage calls the method at once, outside any frame, and reaches private methods
        // too.
        dialogs.SendMessage("CloseDialog");
        dialogs.SendMessage("PlayButton");
        Console.WriteLine("Play: level " + Application.loadedLevel);

        // Level 4, the wardrobe; the selection levels on the way are not built.
        Application.LoadLevel(4);
        // LoadLevel destroyed the home level's root objects, so this level gets its own
        // SoundManager, whose Awake makes it ProjectManager.MFX.
        sounds = Sounds();
        GameObject baby = Make("Baby");
        // GameObject.Find locates these parts later by their exact names. The pickers and buttons
        // below have lower-case names, so they never match.
        foreach (string part in new[] { "Shirt", "Pant", "Hat" }) Make(part, baby).AddComponent<SpriteRenderer>();
        BabyAnimationController babe = baby.AddComponent<BabyAnimationController>();
        babe.lipExpression = Make("lips", baby);
        babe.lipExpression.AddComponent<SpriteRenderer>();
        // The order follows LipAnim: Normal, Smile, MouthOpen, Crying.
        babe.lips = new[] { new Sprite { name = "normal" }, new Sprite { name = "smile" }, new Sprite { name = "mouth-open" }, new Sprite { name = "crying" } };
        unlockScene tasks = Make("sceneUnlock").AddComponent<unlockScene>();
        tasks.sceneNumber = 4;
        // Holds one flag per task: lockShirts 0, lockPants 1, lockHats 2.
        tasks.IsWorkDone = new bool[3];
        tasks.NextSceneIndication = Make("NextSceneIndication", null, false);
        tasks.completionParticle = Make("CompletionParticles");
        // The confetti is child 0, which the completion line reads.
        Make("Confetti", tasks.completionParticle).AddComponent<ParticleSystem>();
        ExpandableItems menu = Make("Expandable Items").AddComponent<ExpandableItems>();
        string[] kinds = { "shirt", "pant", "hat" };
        menu.Items = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // The buttons are the menu's children, so child 0, the shirt button, stands for
            // whether the menu shows.
            Make(kinds[i] + "Button", menu.gameObject);
            menu.Items[i] = Make(kinds[i] + "Picker", null, false);
            menu.Items[i].AddComponent<GScroller>().Path = kinds[i] + " (";
        }
        showHint hint = Make("Hint").AddComponent<showHint>();
        hint.Hand = Make("Hand", null, false);
        hint.position = new[] { new Vector2(0, 1), new Vector2(0, -1), new Vector2(0, 2) };
        hint.unlcScene = tasks.gameObject;
        // 6 s at the default 0.02 s step is 300 frames, and the first of them wakes this level's
        // scripts.
        Engine.Run(6);
        Console.WriteLine("Wardrobe: after 6 s the hint hand shows " + hint.Hand.activeSelf + " at " + hint.transform.position);

        string[] picks = { "K_ElementShirt", "K_ElementPant", "K_ElementHat" };
        string[] targets = { "Shirt", "Pant", "Hat" };
        for (int i = 0; i < 3; i++)
        {
            // The index is boxed and passed on only when the receiving method takes a parameter.
            menu.SendMessage("ItemClicked", i);
            Console.WriteLine("Item " + i + ": picker shown " + menu.Items[i].activeSelf + ", menu shown " + menu.transform.GetChild(0).gameObject.activeSelf);
            // Reaches the picker only while it is active; an inactive one drops the message
            // without any error.
            menu.Items[i].SendMessage(picks[i], 1);
            Engine.Frame();
            Console.WriteLine(targets[i] + " now wears " + GameObject.Find(targets[i]).GetComponent<SpriteRenderer>().sprite.name
                + ", tasks done " + string.Join(" ", tasks.IsWorkDone) + ", menu shown " + menu.transform.GetChild(0).gameObject.activeSelf);
        }
        Console.WriteLine("Complete: next-scene sign " + tasks.NextSceneIndication.activeSelf + ", confetti " + tasks.completionParticle.transform.GetChild(0).GetComponent<ParticleSystem>().isPlaying
            + ", playing " + Playing(sounds) + ", ScenePlayed " + PlayerPrefs.GetInt("ScenePlayed") + ", unlocked scenes " + PlayerPrefs.GetInt("NumberOfUnlockScenes"));
        // 2.5 s is 125 frames.
        Engine.Run(2.5f);
        Console.WriteLine("2.5 s later: level " + Application.loadedLevel);
    }
}
