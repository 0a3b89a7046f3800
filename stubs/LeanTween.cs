// Replacement for the LeanTween tweening library: scale tweens on one axis that run over time and
// can ping-pong; a hidden object drives them each frame, as LeanTween's own does.
using System;
using System.Collections.Generic;
using UnityEngine;

public class LTDescr
{
    internal GameObject target;
    internal int axis;
    internal float from, to, duration, elapsed;
    internal bool pingPong;

    public LTDescr setLoopPingPong()
    {
        pingPong = true;
        return this;
    }
}

public class LeanTween : MonoBehaviour
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();
    static LeanTween driver;

    public static LTDescr scaleX(GameObject target, float to, float time) => Add(target, 0, to, time);
    public static LTDescr scaleY(GameObject target, float to, float time) => Add(target, 1, to, time);
    public static LTDescr scaleZ(GameObject target, float to, float time) => Add(target, 2, to, time);

    static LTDescr Add(GameObject target, int axis, float to, float time)
    {
        if (!driver)
        {
            var holder = new GameObject("~LeanTween");
            DontDestroyOnLoad(holder);
            driver = holder.AddComponent<LeanTween>();
            tweens.Clear();
        }
        var tween = new LTDescr { target = target, axis = axis, from = target.transform.localScale[axis], to = to, duration = time };
        tweens.Add(tween);
        return tween;
    }

    void Update()
    {
        tweens.RemoveAll(t => !t.target);
        foreach (var t in tweens)
        {
            t.elapsed += Time.deltaTime;
            float p = t.elapsed / t.duration;
            // Ping-pong goes out and back once per two durations, for ever; otherwise it stops at the end.
            p = t.pingPong ? 1 - Math.Abs(p % 2 - 1) : Math.Min(p, 1);
            var scale = t.target.transform.localScale;
            scale[t.axis] = t.from + (t.to - t.from) * p;
            t.target.transform.localScale = scale;
        }
        tweens.RemoveAll(t => !t.pingPong && t.elapsed >= t.duration);
    }
}
