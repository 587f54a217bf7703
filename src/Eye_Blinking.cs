/*
 * Makes this object blink forever from OnEnable by toggling its renderer. It uses the
 * SpriteRenderer if there is one and otherwise the UI Image. The renderer stays off for a random 1
 * to 2 s and on for a random 0.4 to 0.6 s, redrawn every time.
 */
using UnityEngine;
using System.Collections;

public class Eye_Blinking : MonoBehaviour {

	// Use this for initialization
    void OnEnable()
    {
        // Deactivating the GameObject stops this coroutine, and reactivation starts a fresh one
        // here.
        StartCoroutine(Eye_Blink());
    }
	
    public IEnumerator Eye_Blink()
    {
        while(true)
        {
            // Checked on every cycle; an object without a SpriteRenderer must carry a UI Image.
            if (this.gameObject.GetComponent<SpriteRenderer>() != null)
            {
                if (!this.gameObject.GetComponent<SpriteRenderer>().enabled)
                {
                    yield return new WaitForSeconds(Random.Range(1f, 2f));
                    this.gameObject.GetComponent<SpriteRenderer>().enabled = true;
                }
                else
                {
                    yield return new WaitForSeconds(Random.Range(0.4f, 0.6f));

                    this.gameObject.GetComponent<SpriteRenderer>().enabled = false;
                }
            }
            else
            {
                if (!this.gameObject.GetComponent<UnityEngine.UI.Image>().enabled)
                {
                    yield return new WaitForSeconds(Random.Range(1f, 2f));
                    this.gameObject.GetComponent<UnityEngine.UI.Image>().enabled = true;
                }
                else
                {
                    yield return new WaitForSeconds(Random.Range(0.4f, 0.6f));

                    this.gameObject.GetComponent<UnityEngine.UI.Image>().enabled = false;
                }
            }
        }
    }
}
