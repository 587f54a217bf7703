using UnityEngine;

/// <summary>
/// Sits on the "Check Links" object; without a connection it hides the object registered in
/// ProjectManager.activeInScene.
/// </summary>
public class CheckLink : MonoBehaviour {

    private void CheckNow()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ProjectManager.activeInScene.ActivateThisObject(false);
        }
    }
}
