// Working replacement for the iTween plug-in: MoveTo, ScaleTo and RotateTo with the easing curves
// and the ping-pong loop that the scripts use. Each tween is a component on the tweened object and
// runs on scaled time.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear,
        easeOutBack,
        easeOutElastic
    }

    public enum LoopType
    {
        none,
        pingPong
    }

    string kind;
    Hashtable args;
    bool begun;
    float elapsed, delay, duration;
    Vector3 from, to;

    // Keys are read whatever their case ("easetype" and "easeType").
    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Launch(target, "move", args);
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Launch(target, "scale", args);
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        Launch(target, "rotate", args);
    }

    // A tween of the same kind already running is kept when the arguments are the same, so a call
    // repeated each frame runs once; otherwise it stops and the new one runs.
    static void Launch(GameObject target, string kind, Hashtable args)
    {
        foreach (iTween running in target.components.OfType<iTween>().Where(t => t.kind == kind).ToArray())
        {
            if (running.args.Count == args.Count && args.Keys.Cast<object>().All(k => Equals(args[k], running.args[k])))
                return;
            target.Remove(running);
        }
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.delay = tween.Number("delay", 0);
    }

    float Number(string key, float otherwise)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
    }

    bool Local => args.ContainsKey("islocal") && (bool)args["islocal"];

    Vector3 Value
    {
        get
        {
            if (kind == "scale") return transform.localScale;
            if (kind == "rotate") return Local ? transform.localEulerAngles : transform.eulerAngles;
            return Local ? transform.localPosition : transform.position;
        }
        set
        {
            if (kind == "scale") transform.localScale = value;
            else if (kind == "rotate" && Local) transform.localEulerAngles = value;
            else if (kind == "rotate") transform.eulerAngles = value;
            else if (Local) transform.localPosition = value;
            else transform.position = value;
        }
    }

    // The target on one axis; an axis not given keeps its value, and a turn takes the short way.
    float Target(string axis, float start)
    {
        float end = Number(axis, start);
        return kind == "rotate" ? start + Mathf.DeltaAngle(start, end) : end;
    }

    void Update()
    {
        if (Time.deltaTime == 0) return;
        elapsed += Time.deltaTime;
        if (elapsed < delay) return;
        if (!begun)
        {
            begun = true;
            from = Value;
            to = new Vector3(Target("x", from.x), Target("y", from.y), Target("z", from.z));
            duration = args.ContainsKey("speed") ? (to - from).magnitude / Number("speed", 1) : Number("time", 1);
        }
        float p = duration <= 0 ? 1 : (elapsed - delay) / duration;
        if (args["looptype"] is LoopType loop && loop == LoopType.pingPong && duration > 0)
        {
            int leg = (int)p;
            Value = leg % 2 == 0 ? Lerp(from, to, p - leg) : Lerp(to, from, p - leg);
            return;
        }
        // A summed frame time falls a hair short of the duration; that counts as the end.
        if (p < 0.9999f)
        {
            Value = Lerp(from, to, p);
            return;
        }
        Value = to;
        gameObject.Remove(this);
        if (args["oncomplete"] is string message)
            ((args["oncompletetarget"] as GameObject) ?? gameObject).SendMessage(message);
    }

    Vector3 Lerp(Vector3 a, Vector3 b, float t)
    {
        return a + (b - a) * Ease(args["easetype"] is EaseType e ? e : EaseType.linear, t);
    }

    static float Ease(EaseType ease, float t)
    {
        if (ease == EaseType.easeOutBack)
        {
            const float s = 1.70158f;
            t -= 1;
            return t * t * ((s + 1) * t + s) + 1;
        }
        if (ease == EaseType.easeOutElastic)
        {
            const double period = 0.3;
            return t >= 1 ? 1 : (float)(Math.Pow(2, -10 * t) * Math.Sin((t - period / 4) * 2 * Math.PI / period) + 1);
        }
        return t;
    }
}
