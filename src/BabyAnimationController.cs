/*
 * Drives the baby character's face and hands. At Start it publishes itself as ProjectManager.babe,
 * swaps the face sprite for baby numbers 1 and 3, and looks up the eye and hand objects by name.
 * In celebration scenes it then starts an endless clap loop. The eye coroutines tween one eye to a
 * fixed point and back. ChangeExpression shows a lip sprite with a sound and, except for crying,
 * restores the normal lips after a delay. SetObjectReferences must run before any coroutine that
 * moves the eyes or hands.
 */
using UnityEngine;
using System.Collections;

public class BabyAnimationController : MonoBehaviour
{
    public GameObject lipExpression;
    /// <summary>
    /// Indexed by the integer value of LipAnim, so the array order must match the enum; each
    /// expression reads its own slot, including Normal.
    /// </summary>
    public Sprite[] lips;

    private GameObject LeyeBall;
    private GameObject ReyeBall;
    private GameObject Lhand;
    private GameObject Rhand;
    /// <summary>
    /// Tween settings shared by both eye coroutines; each coroutine sets all of them before its
    /// first MoveTo and reads EndPoint without yielding in between.
    /// </summary>
    private Vector3 EndPoint;
    private float delay;
    private iTween.LoopType loopType;
    private float time = 1f;
    private iTween.EaseType EaseType = iTween.EaseType.linear;
    public bool isCelebrationScene;

    // Use this for initialization
    void Start()
    {
        ProjectManager.babe = this;
        // Baby numbers 1 and 3 load a sprite from Resources onto the object named face-for-boy;
        // every other number keeps the sprite set in the scene.
        if (AppController.babyNumber == 1 || AppController.babyNumber == 3) {
            GameObject.Find("face-for-boy").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("face-for-girl");
        }
        SetObjectReferences();
        if (isCelebrationScene)
        {
            StartCoroutine(ClapAnimation());
        }
    }
    public IEnumerator ClapAnimation()
    {
        // Each cycle shows open hands for 0.5 s. For the next 0.3 s both hand renderers are
        // hidden, the two Clap children are shown and the clap sound plays. That gives a 0.8 s
        // period, and the loop ends only when the coroutine is stopped.
        while (true)
        {
            yield return new WaitForSeconds(0.5f);
            Lhand.gameObject.GetComponent<SpriteRenderer>().enabled = false;
            Rhand.gameObject.GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("Clap").transform.GetChild(0).transform.GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("Clap").transform.GetChild(1).transform.GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("Clap").GetComponent<AudioSource>().Play();
            yield return new WaitForSeconds(0.3f);
            Lhand.gameObject.GetComponent<SpriteRenderer>().enabled = true;
            Rhand.gameObject.GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("Clap").transform.GetChild(0).transform.GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("Clap").transform.GetChild(1).transform.GetComponent<SpriteRenderer>().enabled = false;
        }
    }

    private void SetObjectReferences()
    {

        LeyeBall = GameObject.Find("left eye");
        ReyeBall = GameObject.Find("ri8 eye");
        Lhand = GameObject.Find("left-hand");
        Rhand = GameObject.Find("r8-hand");
    }

    /// <summary>
    /// Moves the eye to a fixed point over one second, then tweens back to where it started.
    /// </summary>
    public IEnumerator Left_EyeBallMovement()
    {
        EndPoint = new Vector3(0.47f, 0.737f, 0f);
        time = 1f;
        delay = 0f;
        loopType = iTween.LoopType.none;
        EaseType = iTween.EaseType.linear;
        // The position is captured before the outward tween, so the return move goes back to
        // wherever the eye was, not to a fixed point.
        Vector3 startPoint = LeyeBall.transform.position;

        iTween.MoveTo(LeyeBall, iTween.Hash("x", EndPoint.x, "y", EndPoint.y, "time", time, "easetype", EaseType, "delay", delay, "looptype", loopType));
        // Waiting the full tween time lets the outward move finish before the return starts; with
        // time = 1 the whole movement takes 2 s.
        yield return new WaitForSeconds(time);
        iTween.MoveTo(LeyeBall, iTween.Hash("x", startPoint.x, "y", startPoint.y, "time", time, "easetype", EaseType, "delay", delay, "looptype", loopType));
    }

    public IEnumerator Right_EyeBallMovement()
    {
        EndPoint = new Vector3(-0.43f, 0.737f, 0f);
        time = 1f;
        delay = 0f;
        loopType = iTween.LoopType.none;
        EaseType = iTween.EaseType.linear;
        Vector3 startPoint = ReyeBall.transform.position;

        iTween.MoveTo(ReyeBall, iTween.Hash("x", EndPoint.x, "y", EndPoint.y, "time", time, "easetype", EaseType, "delay", delay, "looptype", loopType));
        yield return new WaitForSeconds(time);
        iTween.MoveTo(ReyeBall, iTween.Hash("x", startPoint.x, "y", startPoint.y, "time", time, "easetype", EaseType, "delay", delay, "looptype", loopType));
    }
    public IEnumerator Left_HandMovement()
    {
        yield return new WaitForSeconds(0f);
    }
    public IEnumerator Right_HandMovement()
    {
        yield return new WaitForSeconds(0f);
    }

    public void ChangeExpression(LipAnim lipAnim)
    {
        // Always uses a 1.3 s hold for temporary expressions.
        StartCoroutine(ChangeExpressionHelper(lipAnim, 1.3f));
    }

    public IEnumerator ChangeExpressionHelper(LipAnim lipAnim, float animtime = 1.3f)
    {
        // Mouth-open and smile are temporary: the giggle plays, the sprite shows for animtime
        // seconds, then lips[Normal] returns. Crying has no revert, so that sprite stays until
        // another expression replaces it.
        if (lipAnim == LipAnim.MouthOpen || lipAnim == LipAnim.Smile)
        {
            if (ProjectManager.MFX != null)
            {
                ProjectManager.MFX.Play(SoundName.babbyGiggle);
            }
            lipExpression.GetComponent<SpriteRenderer>().sprite = lips[(int)lipAnim];
            yield return new WaitForSeconds(animtime);
            lipExpression.GetComponent<SpriteRenderer>().sprite = lips[(int)LipAnim.Normal];
        }
        else if (lipAnim == LipAnim.Crying)
        {
            if (ProjectManager.MFX != null)
            {
                ProjectManager.MFX.Play(SoundName.babyCry);
            }
            lipExpression.GetComponent<SpriteRenderer>().sprite = lips[(int)lipAnim];
        }
        // Reached after every branch, including any other LipAnim value, so the breath sound
        // follows the expression; for temporary expressions it comes after the hold.
        if (ProjectManager.MFX != null)
        {
            ProjectManager.MFX.Play(SoundName.breath);
        }      
    }
    private void GoToSelectionScene()
    {
        Application.LoadLevel(3);
    }
    private void GoToHome()
    {
        Application.LoadLevel(1);
    }

}
