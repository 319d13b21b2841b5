// Stand-in for the iTween tweening plugin: MoveTo (Hash keys x, y, z, time, delay, easetype,
// onstart, oncomplete), RotateTo and Hash, with EaseType.linear. A tween is a hidden component
// added to the target that moves its transform by Time.deltaTime over the player loop's frames and
// sends onstart when it begins and oncomplete when it ends (SendMessage, DontRequireReceiver). A new
// tween of the same kind replaces the running one on that object.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear }

    string kind;
    Vector3 from, to;
    bool hasX, hasY, hasZ;
    float duration, delay, elapsed;
    string onstart, oncomplete;
    bool running;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTween tween = Launch(target, "move", args["time"], args["delay"]);
        tween.hasX = args.ContainsKey("x");
        tween.hasY = args.ContainsKey("y");
        tween.hasZ = args.ContainsKey("z");
        tween.to = new Vector3(Number(args["x"]), Number(args["y"]), Number(args["z"]));
        tween.onstart = args["onstart"] as string;
        tween.oncomplete = args["oncomplete"] as string;
    }

    public static void RotateTo(GameObject target, Vector3 rotation, float time)
    {
        iTween tween = Launch(target, "rotate", time, null);
        tween.hasX = tween.hasY = tween.hasZ = true;
        tween.to = rotation;
    }

    static iTween Launch(GameObject target, string kind, object time, object delay)
    {
        foreach (iTween running in target.GetComponents<iTween>())
            if (running.kind == kind)
            {
                running.enabled = false;
                Destroy(running);
            }
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.duration = Number(time);
        tween.delay = Number(delay);
        return tween;
    }

    static float Number(object value) { return value == null ? 0f : Convert.ToSingle(value); }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed < delay) return;
        if (!running)
        {
            running = true;
            elapsed = 0;
            from = kind == "move" ? transform.position : transform.eulerAngles;
            if (!hasX) to.x = from.x;
            if (!hasY) to.y = from.y;
            if (!hasZ) to.z = from.z;
            if (!string.IsNullOrEmpty(onstart)) gameObject.SendMessage(onstart, null, SendMessageOptions.DontRequireReceiver);
        }
        float t = duration <= 0 ? 1 : Mathf.Clamp01(elapsed / duration);
        if (kind == "move") transform.position = Vector3.Lerp(from, to, t);
        else transform.eulerAngles = new Vector3(Angle(from.x, to.x, t), Angle(from.y, to.y, t), Angle(from.z, to.z, t));
        if (t < 1) return;
        Destroy(this);
        if (!string.IsNullOrEmpty(oncomplete)) gameObject.SendMessage(oncomplete, null, SendMessageOptions.DontRequireReceiver);
    }

    // Turns the short way round.
    static float Angle(float from, float to, float t)
    {
        float diff = ((to - from) % 360 + 540) % 360 - 180;
        return from + diff * t;
    }
}
