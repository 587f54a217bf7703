/*
 * Opens one panel from a group when this object's 2D collider is clicked or OnClick runs, and
 * hides the other panels in otherItems. The static isClickAvailble flag is shared by every
 * instance, so with LockOther set, one open panel blocks all these buttons until another script
 * such as closeMain sets it back to true. The hint stays off while the flag is false.
 * ActiveDressUpScroller switches between the plain view, the eatable panel and the dress-up panel,
 * and it restarts or stops the DressUpButton blink. BackButton and dressBtn are found by name on
 * each use.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class mainWorking : MonoBehaviour {

	public GameObject MainItem;
	public GameObject[] otherItems;
    /// <summary>
    /// Every instance and outside script reads this one flag, and each instance's Start sets it
    /// back to true.
    /// </summary>
    public static bool isClickAvailble;//This must remain static
	public bool ExtraButtons;
	public bool LockOther = true;
	public GameObject dressUpRef;
	public GameObject eatableObject;

	/// <summary>
	/// Holds the running blink coroutine, so it can be stopped before a new one starts and two
	/// loops never run together.
	/// </summary>
	private Coroutine dressUpRoutine;

	// Use this for initialization
	void Start () {
        isClickAvailble = true;
		dressUpRoutine = StartCoroutine(DressUpButton());
	}
	
	// Update is called once per frame
	void Update () {
		// The idle hint may only run while buttons are clickable.
		if(isClickAvailble)
		{
			showHint._showHint = true;
			if(Utility.isClicked_2D(GetComponent<Collider2D>()))
			{
				if(ProjectManager.MFX != null)
				{
					ProjectManager.MFX.Stop(SoundName.babyCry);
				}
				// First resets to the plain view: it hides the dress-up and eatable panels and
				// restarts the dress-button blink, then shows the clicked panel.
				ActiveDressUpScroller(0);
				foreach(GameObject item in otherItems)
				{
					// MainItem may also be listed in otherItems, and skipping it avoids switching
					// it off and on again.
					if(MainItem != item)
						item.SetActive(false);
				}
				MainItem.SetActive(true);
                // With LockOther false, the panel opens but every button stays clickable.
                if (LockOther) {
				    isClickAvailble = false;
                }

				// ExtraButtons means the opened panel has its own controls, so BackButton and
				// dressBtn are switched off. Otherwise both are switched back on.
				if(ExtraButtons)
				{
					if(iCanFindThisObject("BackButton"))
					{
						GameObject.Find("BackButton").transform.GetComponent<BoxCollider>().enabled = false;
					}
					if(iCanFindThisObject("dressBtn"))
					{
						GameObject.Find("dressBtn").GetComponent<SpriteRenderer>().enabled = false;
						GameObject.Find("dressBtn").GetComponent<BoxCollider>().enabled = false;
					}
				}
				else
				{
					if(iCanFindThisObject("BackButton"))
					{
						GameObject.Find("BackButton").transform.GetComponent<BoxCollider>().enabled = true;
					}
					if(iCanFindThisObject("dressBtn"))
					{
						GameObject.Find("dressBtn").GetComponent<SpriteRenderer>().enabled = true;
						GameObject.Find("dressBtn").GetComponent<BoxCollider>().enabled = true;
					}
				}
			}
		}
		else
		{
			showHint._showHint = false;
		}
	}

	/// <summary>
	/// Repeats Update's click branch for a message-driven click, but it does not stop the babyCry
	/// sound.
	/// </summary>
	void OnClick()
	{
		if(isClickAvailble)
		{
			showHint._showHint = true;
			ActiveDressUpScroller(0);
			foreach(GameObject item in otherItems)
			{
				if(MainItem != item)
					item.SetActive(false);
			}
			MainItem.SetActive(true);
            if (LockOther) {
			    isClickAvailble = false;
            }

			if(ExtraButtons)
			{
				if(iCanFindThisObject("BackButton"))
				{
					GameObject.Find("BackButton").transform.GetComponent<BoxCollider>().enabled = false;
				}
				if(iCanFindThisObject("dressBtn"))
				{
					GameObject.Find("dressBtn").GetComponent<SpriteRenderer>().enabled = false;
					GameObject.Find("dressBtn").GetComponent<BoxCollider>().enabled = false;
				}
			}
			else
			{
				if(iCanFindThisObject("BackButton"))
				{
					GameObject.Find("BackButton").transform.GetComponent<BoxCollider>().enabled = true;
				}
				if(iCanFindThisObject("dressBtn"))
				{
					GameObject.Find("dressBtn").GetComponent<SpriteRenderer>().enabled = true;
					GameObject.Find("dressBtn").GetComponent<BoxCollider>().enabled = true;
				}
			}
		}
		else
		{
			showHint._showHint = false;
		}
	}

	/// <summary>
	/// Blinks dressBtn: 10 s hidden, then 3 s visible and clickable, repeating until stopped. If
	/// dressBtn is not found at start, the coroutine ends at once.
	/// </summary>
	IEnumerator DressUpButton()
	{
		if(iCanFindThisObject("dressBtn"))
		{
			while(true)
			{
				yield return new WaitForSeconds(10f);
				GameObject.Find("dressBtn").GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find("dressBtn").GetComponent<BoxCollider>().enabled = true;
				yield return new WaitForSeconds(3f);
				GameObject.Find("dressBtn").GetComponent<SpriteRenderer>().enabled = false;
				GameObject.Find("dressBtn").GetComponent<BoxCollider>().enabled = false;
			}
		}
	}

	/// <summary>
	/// Index 0 gives the plain view, 2 gives the eatable panel, and any other value gives the
	/// dress-up panel. Example: index 1 disables BackButton and dressBtn, stops the blink, shows
	/// dressUpRef and hides eatableObject.
	/// </summary>
	public void ActiveDressUpScroller(int index)
	{
		if(index == 0)
		{
			if(iCanFindThisObject("BackButton"))
			{
				GameObject.Find("BackButton").transform.GetComponent<BoxCollider>().enabled = true;
			}
			if(dressUpRef!=null)
			{
				dressUpRef.SetActive(false);
			}
			if(eatableObject!=null)
			{
				eatableObject.SetActive(false);
			}

			if(dressUpRoutine != null)
				StopCoroutine(dressUpRoutine);
			dressUpRoutine = StartCoroutine(DressUpButton());
		}
		else if(index == 2)
		{
			if(iCanFindThisObject("BackButton"))
			{
				GameObject.Find("BackButton").transform.GetComponent<BoxCollider>().enabled = false;
			}
			if(iCanFindThisObject("dressBtn"))
			{
				GameObject.Find("dressBtn").GetComponent<SpriteRenderer>().enabled = false;
				GameObject.Find("dressBtn").GetComponent<BoxCollider>().enabled = false;
			}
			if(dressUpRoutine != null)
				StopCoroutine(dressUpRoutine);
			if(eatableObject != null)
			{
				eatableObject.SetActive(true);
				dressUpRef.SetActive(false);
			}
		}
		else
		{
			if(iCanFindThisObject("BackButton"))
			{
				GameObject.Find("BackButton").transform.GetComponent<BoxCollider>().enabled = false;
			}
			if(iCanFindThisObject("dressBtn"))
			{
				GameObject.Find("dressBtn").GetComponent<SpriteRenderer>().enabled = false;
				GameObject.Find("dressBtn").GetComponent<BoxCollider>().enabled = false;
			}
			if(dressUpRoutine != null)
				StopCoroutine(dressUpRoutine);
			if(dressUpRef != null)
			{
				dressUpRef.SetActive(true);
				if(eatableObject != null)
					eatableObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// GameObject.Find returns only active objects, so an inactive button counts as not found.
	/// </summary>
	bool iCanFindThisObject(string nameOfObjToFind)
	{
		if(GameObject.Find(nameOfObjToFind)!=null)
		{
			return true;
		}
		return false;
	}
}
