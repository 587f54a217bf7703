using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class SoundItem
{
	public SoundName soundName;
	public AudioClip soundClip;
}

/// <summary>
/// Plays each assigned sound on an AudioSource of its own; registers itself as ProjectManager.MFX.
/// </summary>
public class SoundManager : MonoBehaviour {

	[Header("Please Assign All Sounds Here")]
	public List<SoundItem> soundItem = new List<SoundItem>();

	private Dictionary<SoundName, AudioSource> sources = new Dictionary<SoundName, AudioSource>();

	void Awake () {
		ProjectManager.MFX = this;
	}

	public void Play(SoundName soundName, bool loop = false)
	{
		// A stored FuKSound value of 1 means muted, as GenericSoundOnOff sets it.
		if (PlayerPrefs.GetInt("FuKSound") == 1)
		{
			return;
		}
		foreach (SoundItem item in soundItem)
		{
			if (item.soundName == soundName)
			{
				if (!sources.ContainsKey(soundName))
				{
					sources[soundName] = gameObject.AddComponent<AudioSource>();
				}
				sources[soundName].clip = item.soundClip;
				sources[soundName].loop = loop;
				sources[soundName].Play();
			}
		}
	}

	public void Stop(SoundName soundName)
	{
		if (sources.ContainsKey(soundName))
		{
			sources[soundName].Stop();
		}
	}

	public void StopAll()
	{
		foreach (AudioSource source in sources.Values)
		{
			source.Stop();
		}
	}
}
