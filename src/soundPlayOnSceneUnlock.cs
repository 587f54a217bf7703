/*
 * Clicking this collider loads build index sceneNo + 4, so sceneNo 2 loads level 6. When isScene8
 * is set, it waits until Lamp.isSleeping is false. playSound plays soundNumber once.
 */
using UnityEngine;

public class soundPlayOnSceneUnlock : MonoBehaviour
{

    public int soundNumber;
    public bool isScene8;

    // Use this for initialization
    void Start()
    {


                
    }
    // Update is called once per frame
    void Update()
    {
        if (Utility.isClicked_2D(GetComponent<Collider2D>()))
        {
            if(!isScene8 || !Lamp.isSleeping)
                Application.LoadLevel(AppController.sceneNo + 4);
        }
    }

    void playSound()
    {
        soundHandLer.playClip(soundNumber, false);
    }
}
