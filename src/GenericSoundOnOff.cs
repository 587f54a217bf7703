/*
 * Shows a sound on/off sprite and keeps music in step with the FuKSound preference, where 1 means
 * muted. At Start any value other than 1 counts as on: it plays the current scene's background
 * track, or else stops all sounds. SoundOnOff flips the preference, swaps the sprite and saves.
 */
using UnityEngine;

public class GenericSoundOnOff : MonoBehaviour {

    /// <summary>
    /// Index 0 is the sound-on sprite and index 1 the muted sprite.
    /// </summary>
    public Sprite[] OnOffSprites;

    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.GetInt("FuKSound") != 1)
        {
            this.gameObject.GetComponent<SpriteRenderer>().sprite = OnOffSprites[0];
            PlayAudio();
        }
        else
        {
            this.gameObject.GetComponent<SpriteRenderer>().sprite = OnOffSprites[1];
            ProjectManager.MFX.StopAll();
        }
    }
    private void PlayAudio()
    {
        // Scene 1 gets the main-menu track and scene 2 the level-selection track. Every scene from
        // 3 up gets the gameplay track, and scene 0 gets none.
        if (Application.loadedLevel == 1)
        {
            if (ProjectManager.MFX != null)
            {
                ProjectManager.MFX.Play(SoundName.BGM_Main_Menu, true);
            }
        }
        if (Application.loadedLevel == 2)
        {
            if (ProjectManager.MFX != null)
            {
                ProjectManager.MFX.Play(SoundName.BGM_Level_Selection, true);
            }
        }
        if (Application.loadedLevel >= 3)
        {
            if (ProjectManager.MFX != null)
            {
                ProjectManager.MFX.Play(SoundName.BGM_Game_Play, true);
            }
        }
    }
    private void SoundOnOff()
    {
        // Toggling writes only 0 or 1, and PlayerPrefs.Save stores the choice straight away.
        if (PlayerPrefs.GetInt("FuKSound") == 0)
        {
            this.gameObject.GetComponent<SpriteRenderer>().sprite =  OnOffSprites[1];
            ProjectManager.MFX.StopAll();
            PlayerPrefs.SetInt("FuKSound", 1);
        }
        else
        {
            PlayerPrefs.SetInt("FuKSound", 0); 
            this.gameObject.GetComponent<SpriteRenderer>().sprite = OnOffSprites[0];
            PlayAudio();
        }
        PlayerPrefs.Save();
    }
}
