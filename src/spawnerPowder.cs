/*
 * While enabled, clones ObjectToShow here using the prefab's rotation, first after SpawnTimeDelay
 * seconds and then every 2 s. Disabling cancels the repeat, so re-enabling never stacks timers.
 */
using UnityEngine;

public class spawnerPowder : MonoBehaviour
{

    public GameObject ObjectToShow;
    public float SpawnTimeDelay = 3;

    // Use this for initialization
    void Start()
    {
    }
    void OnEnable()
    {
        InvokeRepeating("spawn", SpawnTimeDelay, 2f);
    }

    // Update is called once per frame
    void Update()
    {


    }

    public void spawn()
    {
        GameObject.Instantiate(ObjectToShow, transform.position, ObjectToShow.transform.rotation);
    }

    void OnDisable()
    {
        CancelInvoke("spawn");
    }
}
