/*
 * Shows a pointing hand over the first unfinished task after timeDelay seconds without a touch.
 * Task progress comes from unlockScene.IsWorkDone, and position[i] is where this object moves to
 * hint at task i. Other scripts pause it through the static _showHint flag. Any touch hides the
 * hand and restarts the wait.
 */
using UnityEngine;
using System.Collections.Generic;

public class showHint : MonoBehaviour
{
    public GameObject Hand;
    public Vector2[] position;
    public GameObject unlcScene;
    public  static bool isHintShow;
    public static bool _showHint = true;
    public static bool Iscomplete = false;
    private unlockScene _unlockScene;
    /// <summary>
    /// Static, so a reset from any instance restarts the shared idle timer.
    /// </summary>
    public static float count;
    public float timeDelay = 5f;

    public List<int> SkipIndex = new List<int>();

    // Use this for initialization
    void Start()
    {
        count = 0;
        _unlockScene = unlcScene.GetComponent<unlockScene>();
        _showHint = true;
        Iscomplete = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (_showHint && !Iscomplete)
        {
            count += Time.deltaTime;
            // Example: timeDelay 5, IsWorkDone {true, false, false} and SkipIndex {1}. After 5 s
            // the hand moves to position[2]. If every task is done or skipped, nothing shows, yet
            // count still resets, so the check repeats.
            if (count >= timeDelay)
            {
                for (int i = 0; i < _unlockScene.IsWorkDone.Length; i++)
                {
                    if (!_unlockScene.IsWorkDone[i])
                    {
                        if (!SkipIndex.Contains(i))
                        {
                            // position needs at least as many entries as IsWorkDone.
                            transform.position = position[i];
                            Hand.SetActive(true);
                            isHintShow = true;
                            break;
                        }
                    }
                }
                count = 0;
            }
        }
        else
        {
            count = 0;
        }
        if (Utility.isTouched())
        {
            Hand.SetActive(false);
            isHintShow = false;
            count = 0;
        }

    }
}
