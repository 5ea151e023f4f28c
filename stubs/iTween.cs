// Stand-in for iTween, an animation library for what the renderer draws: nothing is drawn here, so
// each call only prints what it would animate.
using System.Collections;
using UnityEngine;

public class iTween
{
    public enum EaseType { easeInOutBack }

    public static void FadeTo(GameObject target, float alpha, float time)
    {
        Debug.Log("iTween fades " + target.name + " to alpha " + alpha + " over " + time + " s");
    }

    public static void RotateTo(GameObject target, Vector3 rotation, float time)
    {
        Debug.Log("iTween rotates " + target.name + " over " + time + " s");
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Debug.Log("iTween moves " + target.name + " over " + args["time"] + " s");
    }

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }
}
