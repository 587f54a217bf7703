/*
 * Registers itself as ProjectManager.activeInScene at Start, so other scripts can hide this object
 * or run the link check through ActivateThisObject.
 */
using UnityEngine;

public class ActiveThisInScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
        ProjectManager.activeInScene = this;
	}

    public void ActivateThisObject(bool value)
    {
        if (!value)
        {
            this.gameObject.SetActive(false);
        }
        else
        {
            // True runs CheckNow on the CheckLink component of the object named Check Links. The
            // object stays active.
            GameObject.Find("Check Links").GetComponent<CheckLink>().SendMessage("CheckNow");
        }
    }
}
