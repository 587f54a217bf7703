/*
 * While enabled, alternates this object's sprite forever. After each wait it shows
 * spritesToToggle[1], waits again, then restores spritesToToggle[0] and plays an AudioSource if
 * one is attached. It uses the SpriteRenderer if present, otherwise the UI Image.
 */
using UnityEngine;
using System.Collections;

public class Toggle_Sprite : MonoBehaviour {

    /// <summary>
    /// Needs at least two entries; only indexes 0 and 1 are read.
    /// </summary>
    public Sprite[] spritesToToggle;
    public bool onOffRandomly;
    [Range(0, 5)]
    public float onOffAfterTime = 1;
    public float minRange = 1;
    public float maxRange = 3;

	// Use this for initialization
	void OnEnable () {
        if (onOffRandomly)
        {
            // Drawn once per enable, so both waits in every cycle use the same value until the
            // next enable; with 2, a full cycle takes 4 s.
            onOffAfterTime = Random.Range(minRange, maxRange);
        }
        StartCoroutine(Toggle());
	}
	
	public IEnumerator Toggle()
    {
        while (true)
        {
            yield return new WaitForSeconds(onOffAfterTime);
            if (this.gameObject.GetComponent<SpriteRenderer>() == null)
            {
                this.gameObject.GetComponent<UnityEngine.UI.Image>().sprite = spritesToToggle[1];
                yield return new WaitForSeconds(onOffAfterTime);
                this.gameObject.GetComponent<UnityEngine.UI.Image>().sprite = spritesToToggle[0];
                if (this.gameObject.GetComponent<AudioSource>() != null)
                {
                    this.gameObject.GetComponent<AudioSource>().Play();
                }
            }
            else
            {
                this.gameObject.GetComponent<SpriteRenderer>().sprite = spritesToToggle[1];
                yield return new WaitForSeconds(onOffAfterTime);
                this.gameObject.GetComponent<SpriteRenderer>().sprite = spritesToToggle[0];
                if (this.gameObject.GetComponent<AudioSource>() != null)
                {
                    this.gameObject.GetComponent<AudioSource>().Play();
                }
            }
        }
        
    }
}
