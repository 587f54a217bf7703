/*
 * While enabled, sets this object's Y scale to a random value between minScale and maxScale every
 * 0.3 s, keeping X and Z. With the defaults the height varies between 0.2 and 1.
 */
using UnityEngine;
using System.Collections;

public class FluctuateScale : MonoBehaviour {

    [Range(0,5)]
    public float randomScale = 1;
    public float minScale = .2f;
    public float maxScale = 1;
    // Use this for initialization
    void OnEnable () {

        StartCoroutine(fluctuateScale());
	}
    public IEnumerator fluctuateScale()
    {
        while (true)
        {
            // Overwritten each cycle, so the inspector value only reflects the latest pick.
            randomScale = Random.Range(minScale, maxScale);

            this.gameObject.transform.localScale = new Vector3(this.gameObject.transform.localScale.x, randomScale, this.gameObject.transform.localScale.z);
            yield return new WaitForSeconds(.3f);
        }
    }
}
