using UnityEngine;
using System.Collections.Generic;

public class mamaBabySoundHandler : MonoBehaviour
{
    public AudioClip[] sound;
    static AudioSource source;

    /// <summary>
    /// The static list is created once per type load and never cleared, so each Start appends its
    /// clips after earlier ones.
    /// </summary>
    private static List<AudioClip> _sound = new List<AudioClip>();

    // Use this for initialization
    void Start()
    {
        source = GetComponent<AudioSource>();
        foreach(AudioClip clip in sound)
        {
            _sound.Add(clip);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public static void playClip(int index, bool isLoop = true)
    {
    }

    public static void stopSound()
    {
    }
}
