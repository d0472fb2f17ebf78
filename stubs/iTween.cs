// Stand-in for the iTween tween library: a tween is a component on its target that moves one value
// over `time` seconds of scaled time, linearly, and ends exactly on the target value.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInBack, easeOutBack, easeOutElastic, easeInOutSine, easeInOutElastic }

    Vector3 from, to;
    Vector3? punch;
    float time, elapsed;
    Action<Vector3> apply;

    // Keys are case-blind, as iTween reads them.
    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) { var p = Position(target, args); Add(target, args, p, Goal(args, "position", p), Mover(target, args)); }
    public static void MoveFrom(GameObject target, Hashtable args) { var p = Position(target, args); Add(target, args, Goal(args, "position", p), p, Mover(target, args)); }
    public static void RotateTo(GameObject target, Hashtable args) { var r = target.transform.rotation.eulerAngles; Add(target, args, r, Goal(args, "rotation", r), Rotator(target)); }
    public static void RotateFrom(GameObject target, Hashtable args) { var r = target.transform.rotation.eulerAngles; Add(target, args, Goal(args, "rotation", r), r, Rotator(target)); }
    public static void ScaleFrom(GameObject target, Hashtable args) { var s = target.transform.localScale; Add(target, args, Goal(args, "scale", s), s, v => target.transform.localScale = v); }

    // Shakes by `amount` and settles back where it started.
    public static void PunchPosition(GameObject target, Hashtable args)
    {
        var p = target.transform.localPosition;
        Add(target, args, p, p, v => target.transform.localPosition = v).punch = Goal(args, "amount", Vector3.zero);
    }

    // Sends the `onupdate` method each frame with the value, last with `to`.
    public static void ValueTo(GameObject target, Hashtable args)
    {
        var method = (string)args["onupdate"];
        Add(target, args, new Vector3(Number(args, "from", 0), 0, 0), new Vector3(Number(args, "to", 0), 0, 0), v => target.SendMessage(method, v.x));
    }

    public static void Stop(GameObject target)
    {
        foreach (var tween in target.GetComponents<iTween>()) Destroy(tween);
    }

    static iTween Add(GameObject target, Hashtable args, Vector3 from, Vector3 to, Action<Vector3> apply)
    {
        var tween = target.AddComponent<iTween>();
        tween.from = from;
        tween.to = to;
        tween.apply = apply;
        tween.time = Number(args, "time", 1);
        if (!from.Equals(to)) apply(from);
        return tween;
    }

    static float Number(Hashtable args, string key, float value) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : value;

    // A whole vector under `key`, or single axes x, y, z over the current value.
    static Vector3 Goal(Hashtable args, string key, Vector3 current) =>
        args[key] is Vector3 v ? v : new Vector3(Number(args, "x", current.x), Number(args, "y", current.y), Number(args, "z", current.z));

    static bool IsLocal(Hashtable args) => args["islocal"] is bool local && local;
    static Vector3 Position(GameObject target, Hashtable args) => IsLocal(args) ? target.transform.localPosition : target.transform.position;
    static Action<Vector3> Mover(GameObject target, Hashtable args) =>
        IsLocal(args) ? v => target.transform.localPosition = v : v => target.transform.position = v;
    static Action<Vector3> Rotator(GameObject target) => v => target.transform.rotation = Quaternion.Euler(v);

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = time <= 0 ? 1 : Mathf.Clamp01(elapsed / time);
        if (punch is Vector3 amount) apply(t >= 1 ? from : from + amount * (float)(Math.Sin(t * Math.PI * 6) * (1 - t)));
        else apply(t >= 1 ? to : Vector3.Lerp(from, to, t));
        if (t >= 1) Destroy(this);
    }
}
