/*
 * When enabled, shows the naked pet in scene 5 and the covered pet otherwise. It also has
 * parameterless methods that each write a short code into the static AnimState string. Nothing
 * here reads AnimState. The latest code is kept and is visible to any script, because the field is
 * static.
 */
using UnityEngine;

public class mamaAnimationScript : MonoBehaviour{


    public AudioClip [] MamaSounds;
    public static string AnimState;//This must remain "static"
    public GameObject petCover;
    public GameObject petNaked;
    /// <summary>
    /// Only the value 5 selects the naked pet, and any other value shows the cover.
    /// </summary>
    public int sceneNumber = 4;

    // Use this for initialization
    void Start(){
    }
    // Update is called once per frame
    void Update(){
    }

    void OnEnable()
    {
    	if(sceneNumber == 5)
    	    {
    	    	petCover.SetActive(false);
    	    	petNaked.SetActive(true);
    	    }else{
    	    	petCover.SetActive(true);
    	    	petNaked.SetActive(false);
    	    }
    }

    
    //////================Animation Function=============/////
    void setAnimNormal()
    {
        // Each setter simply overwrites AnimState, so the last one called wins across all
        // instances.
        AnimState = "N";
    }
    void setSad()
    {
        AnimState = "S";
    }
    void setDrink()
    {
        // Only this setter also logs.
        Debug.Log("SetDrink");
        AnimState = "D";
    }
    void SetTumbsUp()
    {
        AnimState = "TU";
    }
    void setRightHandOnBelly()
    {
        AnimState = "RHB";
    }
    void setRightHandWave()
    {
        AnimState = "RHW";
    }
    void setEat()
    {
        AnimState = "E";
    }
    void Eyes_Lips()
    {
        AnimState = "SL";
    }
    void LeftHand1()
    {
        AnimState = "LH1";
    }
    void LeftHand2()
    {
        AnimState = "LH2";
    }
    void UltraSound()
    {
        AnimState = "UL";
    }
    //////================Animation Function End=============/////
}
