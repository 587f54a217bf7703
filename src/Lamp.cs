using UnityEngine;

/// <summary>
/// A tap on the lamp switches it; soundPlayOnSceneUnlock reads isSleeping on scene 8.
/// </summary>
public class Lamp : MonoBehaviour {

    public static bool isSleeping;

    // Update is called once per frame
    void Update () {
        if (Utility.isClicked_2D(GetComponent<Collider2D>()))
        {
            isSleeping = !isSleeping;
        }
    }
}
