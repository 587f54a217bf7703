using UnityEngine;

public class Utility {

    /// <summary>
    /// True on the frame a tap lands anywhere.
    /// </summary>
    public static bool isTouched()
    {
        return Input.GetMouseButtonDown(0);
    }

    /// <summary>
    /// True on the frame a tap lands on this collider.
    /// </summary>
    public static bool isClicked_2D(Collider2D collider)
    {
        if (isTouched() && collider != null)
        {
            return collider.OverlapPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition));
        }
        return false;
    }
}
