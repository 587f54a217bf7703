/*
 * Handles clicks on item thumbnails. Each handler builds a Resources path from Path, the index and
 * a closing parenthesis, and puts that sprite on the matching display object. The K_ and C_
 * handlers also bring back the expandable menu and back button, and report their category to the
 * scene's unlockScene component.
 */
using UnityEngine;

public class GScroller : MonoBehaviour {

    public string Path;
    // Use this for initialization
	void Start () {
	}

    private void ElementClicked(int index)
    {
        // The name is Path + index + ")", so for index 4 it ends in "4)"; Path must supply
        // everything before the number.
        GameObject.Find("shirt").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(Path + index.ToString() + ")");
        if (GameObject.Find("BackButton") != null)
        {
            // ElementClicked only restores the back button; it does not bring back the menu the
            // way the other handlers do.
            GameObject.Find("BackButton").GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("BackButton").GetComponent<SpriteRenderer>().enabled = true;
        }
    }
    private void K_ElementShirt(int index)
    {
        GameObject.Find("Shirt").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(Path + index.ToString() + ")");
        MessageToExpItems();
        // Unlike the C_ handlers, these find sceneUnlock without a null check, so that object must
        // exist in the scene.
        GameObject.Find("sceneUnlock").GetComponent<unlockScene>().UpdateStatus(LockThingsIndex.lockShirts);
    }
    private void K_ElementPant(int index)
    {
        GameObject.Find("Pant").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(Path + index.ToString() + ")");
        MessageToExpItems();
        GameObject.Find("sceneUnlock").GetComponent<unlockScene>().UpdateStatus(LockThingsIndex.lockPants);

    }
    private void K_ElementHat(int index)
    {
        GameObject.Find("Hat").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(Path + index.ToString() + ")");
        MessageToExpItems();
        GameObject.Find("sceneUnlock").GetComponent<unlockScene>().UpdateStatus(LockThingsIndex.lockHats);

    }

    void MessageToExpItems()
    {
        // SendMessage runs SetChildrens(true), which hides all panels and shows the menu. The back
        // button hidden when the panel opened is then restored.
        GameObject.Find("Expandable Items").GetComponent<ExpandableItems>().SendMessage("SetChildrens",true);
        if (GameObject.Find("BackButton") != null)
        {
            GameObject.Find("BackButton").GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("BackButton").GetComponent<SpriteRenderer>().enabled = true;
        }
    }
    private void C_ElementNipple(int index)
    {
        GameObject.Find("DisplayNipple").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(Path + index.ToString() + ")");
        if (GameObject.Find("sceneUnlock") != null)
        {
            // Scenes without sceneUnlock skip the report but still update the display.
            GameObject.Find("sceneUnlock").GetComponent<unlockScene>().UpdateStatus(LockThingsIndex.lockPacifier);
        }
        MessageToExpItems();
    }
    private void C_ElementToys(int index)
    {
        if (GameObject.Find("sceneUnlock") != null)
        {
            GameObject.Find("sceneUnlock").GetComponent<unlockScene>().UpdateStatus(LockThingsIndex.lockToys);
        }
        GameObject.Find("DisplayToys").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(Path + index.ToString() + ")");
        // The toy's sound plays only if its display object has an AudioSource.
        if (GameObject.Find("DisplayToys").GetComponent<AudioSource>() != null)
        {
            GameObject.Find("DisplayToys").GetComponent<AudioSource>().Play();
        }
        MessageToExpItems();
    }
}
