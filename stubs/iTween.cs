// Stand-in for the iTween library: the calls the scripts make, as a small linear tweener.
// A tween is a component on its target, so it runs on the frames of active objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum LoopType { none, loop, pingPong }
    public enum EaseType { linear }

    string[] keys;   // "alpha", or those of "x", "y", "z" that are given
    float[] from, to;
    float time, delay, elapsed;
    LoopType looptype;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void FadeTo(GameObject target, Hashtable args)
    {
        if (args.ContainsKey("a")) args["alpha"] = args["a"];
        Launch(target, args, "alpha");
    }

    public static void FadeFrom(GameObject target, Hashtable args)
    {
        if (args.ContainsKey("a")) args["alpha"] = args["a"];
        float old = Alpha(target);
        SetAlpha(target, Convert.ToSingle(args["alpha"]));
        args["alpha"] = old;
        Launch(target, args, "alpha");
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "x", "y", "z"); }

    static void Launch(GameObject target, Hashtable args, params string[] keys)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.keys = keys.Where(args.ContainsKey).ToArray();
        tween.to = tween.keys.Select(k => Convert.ToSingle(args[k])).ToArray();
        tween.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1;
        tween.delay = args.ContainsKey("delay") ? Convert.ToSingle(args["delay"]) : 0;
        tween.looptype = args.ContainsKey("looptype") ? (LoopType)args["looptype"] : LoopType.none;
    }

    // The GUI textures, texts and text meshes of the object and its children.
    static IEnumerable<Component> Renderers(GameObject o)
    {
        return o.components.Where(c => c is GUIElement || c is TextMesh)
            .Concat(GameObject.scene.Where(child => child.transform.parent == o.transform).SelectMany(Renderers));
    }

    static float Alpha(GameObject o)
    {
        Component first = Renderers(o).FirstOrDefault();
        return first is GUIElement ? ((GUIElement)first).color.a : first is TextMesh ? ((TextMesh)first).color.a : 0;
    }

    static void SetAlpha(GameObject o, float alpha)
    {
        foreach (Component c in Renderers(o))
        {
            if (c is GUIElement) ((GUIElement)c).color.a = alpha;
            else ((TextMesh)c).color.a = alpha;
        }
    }

    float Get(string key)
    {
        Vector3 p = transform.position;
        return key == "x" ? p.x : key == "y" ? p.y : key == "z" ? p.z : Alpha(gameObject);
    }

    void Set(string key, float value)
    {
        Vector3 p = transform.position;
        if (key == "x") p.x = value;
        else if (key == "y") p.y = value;
        else if (key == "z") p.z = value;
        else SetAlpha(gameObject, value);
        transform.position = p;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed < delay - 1e-4f) return;
        if (from == null) from = keys.Select(Get).ToArray();
        // Progress here is always linear and any easetype key is ignored, while iTween's own
        // default ease is easeOutExpo.
        float t = time > 0 ? Math.Min((elapsed - delay) / time, 1) : 1;
        for (int i = 0; i < keys.Length; i++)
            Set(keys[i], t >= 1 ? to[i] : from[i] + (to[i] - from[i]) * t);
        if (t < 1) return;
        if (looptype == LoopType.none) gameObject.components.Remove(this);
        if (looptype == LoopType.pingPong)
        {
            float[] back = from;
            from = to;
            to = back;
        }
        elapsed = delay;
    }
}
