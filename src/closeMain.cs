/*
 * Acts as a close button for the panel in main: clicking this object's 2D collider, when
 * isFootCross is set, hides main, re-enables the BackButton collider and lets mainWorking buttons
 * take clicks again. While enabled, it also disables the eatable collider and hides both
 * scrollers, then restores that collider when disabled.
 */
using UnityEngine;

public class closeMain : MonoBehaviour {

	public GameObject main;
	public string[] triggringValues;
	public bool isMp3;

	public bool isFootCross;

	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
		if(Utility.isClicked_2D(GetComponent<Collider2D>()))
		{
			// Collapses Upperbar's x scale for any panel whose name contains "foot", even when
			// isFootCross is false.
			if(main.gameObject.name.Contains("foot") && GameObject.Find("Upperbar") != null)
			{
				GameObject.Find("Upperbar").GetComponent<Transform>().localScale = new Vector2(0f, 1f);
			}
			if(isFootCross)
			{
				CloseMp3();
			}
		}
	}

	public void CloseMp3()
	{
		main.SetActive(false);
		GameObject.Find("BackButton").GetComponent<BoxCollider>().enabled = true;
        mainWorking.isClickAvailble = true;
	}

	void OnEnable()
	{
		StopCoroutine("DressUpButton");
		GameObject.Find("eatable").GetComponent<BoxCollider>().enabled = false;
		if(GameObject.Find("EatableScroller")!=null)
		{
			GameObject.Find("EatableScroller").SetActive(false);
		}
		if(GameObject.Find("DressUpScroller")!=null)
		{
			GameObject.Find("DressUpScroller").SetActive(false);
		}
	}

	void OnDisable()
	{
		GameObject.Find("eatable").GetComponent<BoxCollider>().enabled = true;
	}
}
