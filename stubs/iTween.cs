// Stand-in for iTween (the tween library): MoveTo and RotateTo move or turn the object to the given x, y
// and z (an axis left out keeps its value) over "time" seconds after "delay", frame by frame, and end
// exactly there. The motion is linear: ease and loop types are taken and not applied. A new tween of the
// same kind on an object replaces the running one, as in iTween.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInBounce, easeOutBounce }
    public enum LoopType { none }

    bool rotate, begun;
    Hashtable args;
    float startTime, duration;
    Vector3 from, to;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, false); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, true); }

    static void Launch(GameObject target, Hashtable args, bool rotate)
    {
        foreach (iTween running in target.GetComponents<iTween>())
        {
            if (running.rotate == rotate) Destroy(running);
        }
        iTween tween = target.AddComponent<iTween>();
        tween.rotate = rotate;
        tween.args = args;
        tween.duration = Number(args, "time", 1);
        tween.startTime = Time.time + Number(args, "delay", 0);
    }

    static float Number(Hashtable args, string key, float otherwise)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
    }

    void Update()
    {
        float elapsed = Time.time - startTime;
        if (elapsed < 0) return;
        if (!begun)
        {
            begun = true;
            from = rotate ? transform.eulerAngles : transform.position;
            to = new Vector3(Number(args, "x", from.x), Number(args, "y", from.y), Number(args, "z", from.z));
        }
        float t = duration <= 0 || elapsed >= duration - 1e-4f ? 1 : elapsed / duration;
        if (rotate)
        {
            transform.eulerAngles = new Vector3(Turn(from.x, to.x, t), Turn(from.y, to.y, t), Turn(from.z, to.z, t));
        }
        else
        {
            transform.position = new Vector3(from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t, from.z + (to.z - from.z) * t);
        }
        if (t >= 1) Destroy(this);
    }

    // Turns the short way round, as iTween does.
    static float Turn(float from, float to, float t)
    {
        float delta = ((to - from) % 360 + 540) % 360 - 180;
        return t >= 1 ? to : from + delta * t;
    }
}
