/*
 * Plays clips through one shared AudioSource: Start copies the inspector clips into a static list
 * and stores this object's AudioSource. After that, any script can call playClip or stopSound
 * statically. Calls must come after Start and use an index inside the clip array.
 */
using UnityEngine;
using System.Collections.Generic;

public class soundHandLer : MonoBehaviour
{
    public AudioClip[] sound;
    static AudioSource source;
    private static List<AudioClip> _sound;

    // Use this for initialization
    void Start()
    {
        _sound = new List<AudioClip>();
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
        source.clip = _sound[index];
        // Looping is the default, so pass false for a one-shot.
        source.loop = isLoop;
        source.Play();
    }

    public static void stopSound()
    {
        source.Stop();
    }
}
