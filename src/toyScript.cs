/*
 * Makes a clickable 2D toy: each click replays its AudioSource, if any, and fires the Animator's
 * "start" trigger unless an earlier one still waits for AnimEnd. The public coroutines move or
 * rock the object with iTween in timed steps, pacing each step with WaitForSeconds, and must be
 * run with StartCoroutine.
 */
using UnityEngine;
using System.Collections;

public class toyScript : MonoBehaviour {

	/// <summary>
	/// True from the click that fires "start" until AnimEnd clears it, blocking repeated triggers.
	/// </summary>
	bool isTrigger = false;
	Animator anim;
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		// The sound replays on every click, while the animation trigger is gated by isTrigger.
		if(Utility.isClicked_2D(GetComponent<Collider2D>())){
			// Play the sound according to the kind of the toys
			if(gameObject.GetComponent<AudioSource>() != null){				
				gameObject.GetComponent<AudioSource>().Play();
			}
			if(!isTrigger){
				isTrigger = true;
				if(anim != null){
					anim.SetTrigger("start");
				}
			}
		}
	}

	/// <summary>
	/// Clearing the flag lets the next click fire "start" again.
	/// </summary>
	void AnimEnd(){
		isTrigger = false;
	}

	void soundPlay(){

	}

	public IEnumerator TeddyMovement()
    {
    	  // Two 1-second legs at x -2.61, to y -2.33 then to -2.64, each followed by a 1-second
    	  // wait, so the second leg starts as the first ends; about 2 seconds in all.
    	  iTween.MoveTo(gameObject,iTween.Hash("x", -2.61, "y", -2.33, "time",1, 
            "easetype", iTween.EaseType.easeInBounce,"delay", 0.0,"looptype", iTween.LoopType.none));
        yield return new WaitForSeconds(1);

          iTween.MoveTo(gameObject,iTween.Hash("x", -2.61, "y", -2.64, "time",1, 
            "easetype", iTween.EaseType.easeOutBounce,"delay", 0.0,"looptype", iTween.LoopType.none));
        yield return new WaitForSeconds(1);

    }

    public IEnumerator BallMovement()
    {
    	  // Same two-leg pattern as TeddyMovement, at x 2.68 from y -1.66 to -2.64.
    	  iTween.MoveTo(gameObject,iTween.Hash("x", 2.68, "y", -1.66, "time",1, 
            "easetype", iTween.EaseType.easeInBounce,"delay", 0.0,"looptype", iTween.LoopType.none));
        yield return new WaitForSeconds(1);

          iTween.MoveTo(gameObject,iTween.Hash("x", 2.68, "y", -2.64, "time",1, 
            "easetype", iTween.EaseType.easeOutBounce,"delay", 0.0,"looptype", iTween.LoopType.none));
        yield return new WaitForSeconds(1);

    }

    public IEnumerator DuckMovement()
    {

          yield return new WaitForSeconds(0.0F);


          // Each tween lasts 5 seconds but the wait is only 3, so the move toward x -1.13 starts 2
          // seconds before this one's duration ends.
          iTween.MoveTo(gameObject,iTween.Hash("x", -1.95, "y", -1.16, "time",5, 
            "easetype", iTween.EaseType.easeOutBounce,"delay", 0.0,"looptype", iTween.LoopType.none));
        yield return new WaitForSeconds(3);


          iTween.MoveTo(gameObject,iTween.Hash("x", -1.13, "y", -1.16, "time",5, 
            "easetype", iTween.EaseType.easeOutBounce,"delay", 0.0,"looptype", iTween.LoopType.none));
        yield return new WaitForSeconds(3);
    }

    public IEnumerator HorseMovement()
    {
         yield return new WaitForSeconds(0.0F);

          // Shared swing duration: the four awaited swings alternate z between 20 and -12.4 over
          // 3.6 seconds.
          float time=0.9F;
        
          iTween.RotateTo(gameObject, iTween.Hash("x", 0, "y", 0, "z",20, "time",time,
            "easetype", iTween.EaseType.linear,"delay", 0.0,"looptype", iTween.LoopType.none));
        yield return new WaitForSeconds(time);
         
          iTween.RotateTo(gameObject, iTween.Hash("x", 0, "y", 0, "z",-12.4, "time",time,
            "easetype", iTween.EaseType.linear,"delay", 0.0,"looptype", iTween.LoopType.none));
        yield return new WaitForSeconds(time);
          iTween.RotateTo(gameObject, iTween.Hash("x", 0, "y", 0, "z",20, "time",time,
            "easetype", iTween.EaseType.linear,"delay", 0.0,"looptype", iTween.LoopType.none));
        yield return new WaitForSeconds(time);
         
          iTween.RotateTo(gameObject, iTween.Hash("x", 0, "y", 0, "z",-12.4, "time",time,
            "easetype", iTween.EaseType.linear,"delay", 0.0,"looptype", iTween.LoopType.none));
        yield return new WaitForSeconds(time);
          // This return to 0 is not awaited, so the coroutine ends as it begins.
          iTween.RotateTo(gameObject, iTween.Hash("x", 0, "y", 0, "z",0, "time",time,
            "easetype", iTween.EaseType.linear,"delay", 0.0,"looptype", iTween.LoopType.none));
         
    }
}
