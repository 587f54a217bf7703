using UnityEngine;

public class mamaLoading : MonoBehaviour{

    public GameObject[] mama;
    

	void Awake(){
        foreach(GameObject goIt in mama)
        {
            goIt.SetActive(false);
        }
        if (mama.Length > 0)
        {
            // motherNumber is 1-based: 1 activates mama[0]. It must lie between 1 and mama.Length,
            // or indexing throws.
            mama[AppController.motherNumber - 1].SetActive(true);
        }
       
	}
	// Use this for initialization
	void Start ()
	{
	}

    void GoToSelectionScene()
    {
        Application.LoadLevel(3);
    }
	// Update is called once per frame
	void Update (){
	    
	}

    
}
