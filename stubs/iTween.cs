// Stand-in for iTween, the tweening library, which NuGet doesn't serve. Only Hash and MoveTo: it
// moves an object to x, y, z over "time" seconds of game time after "delay", eased by "easetype"
// (easeInQuint, or easeOutExpo when none is given).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 from, to;
    float time, delay, elapsed;
    bool easeInQuint;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    // A new move replaces the one that the object had.
    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
        tween.from = target.transform.position;
        tween.to = new Vector3(Convert.ToSingle(args["x"]), Convert.ToSingle(args["y"]), Convert.ToSingle(args["z"]));
        tween.time = Convert.ToSingle(args["time"]);
        tween.delay = Convert.ToSingle(args["delay"]);
        tween.easeInQuint = (string)args["easetype"] == "easeInQuint";
        tween.elapsed = 0;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = Math.Clamp((elapsed - delay) / time, 0, 1);
        transform.position = Vector3.Lerp(from, to, t == 1 ? 1 : easeInQuint ? MathF.Pow(t, 5) : 1 - MathF.Pow(2, -10 * t));
        if (t == 1)
        {
            gameObject.components.Remove(this);
        }
    }
}
