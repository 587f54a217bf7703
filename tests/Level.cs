/*
 * Base of every test class: the constructor resets the engine, empties saved prefs and clears the
 * Chartboost cache and shown count, so no state passes from one test to the next. The helpers
 * build named objects, fill a SoundManager with one clip per SoundName, tell which clips are
 * playing, and tap a point.
 */
using System;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the program afresh, with nothing saved, and builds its level.</summary>
public abstract class Level
{
    protected Level()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        ChartboostSDK.Chartboost.cached.Clear();
        ChartboostSDK.Chartboost.interstitialsShown = 0;
    }

    protected static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        // Dialogs are made with active false so they start hidden.
        go.SetActive(active);
        return go;
    }

    protected static T Add<T>(string name, GameObject parent = null) where T : Component, new()
    {
        return Make(name, parent).AddComponent<T>();
    }

    protected static SoundManager Sounds()
    {
        SoundManager sounds = Add<SoundManager>("SoundManager");
        foreach (SoundName sound in Enum.GetValues(typeof(SoundName)))
        {
            // Each clip is named after its enum value, so Playing can match clips by name.
            sounds.soundItem.Add(new SoundItem { soundName = sound, soundClip = new AudioClip { name = sound.ToString() } });
        }
        return sounds;
    }

    protected static bool Playing(SoundName sound)
    {
        // Every AudioSource on the sound object is checked, since several can play at once.
        foreach (AudioSource source in ProjectManager.MFX.gameObject.GetComponents<AudioSource>())
        {
            if (source.isPlaying && source.clip.name == sound.ToString()) return true;
        }
        return false;
    }

    protected static Collider2D Tappable(GameObject go, float x, float y)
    {
        go.transform.position = new Vector2(x, y);
        return go.AddComponent<Collider2D>();
    }

    protected static void Tap(float x, float y)
    {
        // A frame follows the tap so scripts see it in their Update.
        Engine.Tap(new Vector2(x, y));
        Engine.Frame();
    }
}

/// <summary>Counts what reaches it: its Awake and VideoWatched messages.</summary>
public class Receiver : MonoBehaviour
{
    /// <summary>
    /// Static, so it counts Awake calls over all instances until a test zeroes it; videos counts
    /// per object.
    /// </summary>
    public static int awakened;
    public int videos;
    void Awake() { awakened++; }
    void VideoWatched() { videos++; }
}
