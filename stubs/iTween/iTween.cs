// Stand-in for the iTween plug-in: moves and scales a GameObject over the given time, frame by frame.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutBounce, easeInOutBounce }

    bool scaling;
    Vector3 from, to;
    float duration, elapsed;
    EaseType ease;

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[((string)args[i]).ToLowerInvariant()] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Start(target, false, null, (Vector3)args["position"], args);
    public static void MoveTo(GameObject target, Vector3 position, float time) => MoveTo(target, Hash("position", position, "time", time));
    public static void ScaleTo(GameObject target, Hashtable args) => Start(target, true, null, (Vector3)args["scale"], args);
    public static void ScaleTo(GameObject target, Vector3 scale, float time) => ScaleTo(target, Hash("scale", scale, "time", time));
    public static void ScaleFrom(GameObject target, Hashtable args) => Start(target, true, (Vector3)args["scale"], target.transform.localScale, args);
    public static void ScaleFrom(GameObject target, Vector3 scale, float time) => ScaleFrom(target, Hash("scale", scale, "time", time));

    static void Start(GameObject target, bool scaling, Vector3? from, Vector3 to, Hashtable args)
    {
        foreach (var old in target.components.OfType<iTween>().Where(t => t.scaling == scaling)) Destroy(old);
        var tween = target.AddComponent<iTween>();
        tween.scaling = scaling;
        tween.from = from ?? (scaling ? target.transform.localScale : target.transform.position);
        tween.to = to;
        tween.duration = Convert.ToSingle(args["time"] ?? 1f);
        // With no easetype the tween is linear in this stub, while iTween's default ease is
        // easeOutExpo.
        tween.ease = args["easetype"] is EaseType e ? e : EaseType.linear;
        tween.Apply(0f);
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = duration <= 0 ? 1f : Math.Min(1f, elapsed / duration);
        Apply(Eased(t));
        if (t >= 1f) Destroy(this);
    }

    void Apply(float t)
    {
        Vector3 v = from + (to - from) * t;
        if (scaling) transform.localScale = v; else transform.position = v;
    }

    float Eased(float t)
    {
        switch (ease)
        {
            case EaseType.easeOutBounce: return Bounce(t);
            case EaseType.easeInOutBounce: return t < 0.5f ? (1f - Bounce(1f - 2f * t)) / 2f : (1f + Bounce(2f * t - 1f)) / 2f;
            default: return t;
        }
    }

    static float Bounce(float t)
    {
        const float n = 7.5625f, d = 2.75f;
        if (t < 1f / d) return n * t * t;
        if (t < 2f / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
        if (t < 2.5f / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
        t -= 2.625f / d;
        return n * t * t + 0.984375f;
    }
}
