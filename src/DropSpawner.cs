/*
 * Toggles this object's particle emission on a timer; Start schedules OnEnable to repeat, and
 * isDropeOn records the current state so each call flips emission.
 */
using UnityEngine;

public class DropSpawner : MonoBehaviour
{
    public bool isDropeOn;

    void Start()
    {
        // Waits firstTime seconds, then repeats every lastTime seconds.
        InvokeRepeating("OnEnable", firstTime,lastTime);
    }
    void Update()
    {

    }

    /// <summary>
    /// Unity also calls this whenever the component is enabled, which flips the state once more.
    /// </summary>
    public void OnEnable()
    {
        if (isDropeOn)
        {

            gameObject.GetComponent<ParticleSystem>().enableEmission = false;
            isDropeOn = false;
        }
        else
        {
            gameObject.GetComponent<ParticleSystem>().enableEmission = true;
            isDropeOn = true;
        }
    }

    public float firstTime;
    public float lastTime;

}
