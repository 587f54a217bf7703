using UnityEngine;

public class ShampoAnimEnd : MonoBehaviour {
    /// <summary>
    /// Static, so one value is shared by all instances and reset whenever any instance is enabled.
    /// </summary>
    public static bool isAnimEnd = false;
    public static bool isAnimObjFalse;
    private void OnEnable()
    {
        isAnimEnd = false;
        isAnimObjFalse = false;
    }

    private void Awake()
    {
        gameObject.GetComponent<SpriteRenderer>().enabled = false;
    }

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    private void AnimEnd()
    {
        isAnimEnd = true;
    }
}
