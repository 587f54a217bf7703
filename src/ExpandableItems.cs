/*
 * Switches between this object's children, which act as a menu, and a set of expanded item panels.
 * Clicking an item hides the menu and every panel, then shows Items[index]. SetChildrens(true)
 * brings back the menu with all panels hidden. Outside the baby room, opening a panel also hides
 * the back button.
 */
using UnityEngine;

public class ExpandableItems : MonoBehaviour {

    public GameObject[] Items;
    public bool isBabyRoom;

	// Use this for initialization
	void Start () {
	}

    private void ItemClicked(int index)
    {
        if (!isBabyRoom && (GameObject.Find("BackButton") != null))
        {
            GameObject.Find("BackButton").GetComponent<tk2dButton>().enabled = false;
            GameObject.Find("BackButton").GetComponent<SpriteRenderer>().enabled = false;
        }
        // SetChildrens(false) leaves panels untouched, so SetFalseAllItems must follow to ensure
        // exactly one panel is active afterwards.
        SetChildrens(false);
        SetFalseAllItems();
        Items[index].SetActive(true);
    }

    private void SetFalseAllItems()
    {
        if (Items.Length > 0)
        {
            foreach (GameObject go in Items)
            {
                go.SetActive(false);
            }
        }
    }
    /// <summary>
    /// With true, panels are hidden first so only the menu shows; with false, panels keep their
    /// current state.
    /// </summary>
    public void SetChildrens(bool value)
    {
        if (value)
        {
            SetFalseAllItems();
        }
        if (this.gameObject.transform.GetChildCount() > 0)
        {
            for (var i = 0; i < this.gameObject.transform.childCount; i++)
            {
                this.gameObject.transform.GetChild(i).transform.gameObject.SetActive(value);
            }
        }
    }
}
