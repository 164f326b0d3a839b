// Stand-in for DOTween: tweens that interpolate frame by frame from the value they start at, delayed calls, and looping sequences.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening;

public enum LoopType { Restart }
public enum Ease { Linear }

public class Tween
{
    internal static List<Tween> running = new();
    float duration, elapsed;
    Action<float> apply;
    internal Tween() { }
    internal Tween(float duration, Action<float> apply) { this.duration = duration; this.apply = apply; running.Add(this); }
    /// <summary>
    /// Ignores the ease, so all tweens here run linearly.
    /// </summary>
    public Tween SetEase(Ease ease) => this;
    internal static void StepAll(float deltaTime) { foreach (var t in running.ToArray()) if (t.Step(deltaTime)) running.Remove(t); }

    // Advances one frame; true once finished.
    internal virtual bool Step(float deltaTime)
    {
        elapsed = Math.Min(elapsed + deltaTime, duration);
        apply(duration > 0 ? elapsed / duration : 1);
        if (elapsed < duration) return false;
        elapsed = 0;
        return true;
    }
}

public class Sequence : Tween
{
    List<Tween> parts = new();
    int at, loops = 1;
    public Sequence Append(Tween t) { running.Remove(t); parts.Add(t); return this; }
    /// <summary>
    /// Ignores loopType; -1 never counts down to 0, so it loops forever, as in DOTween.
    /// </summary>
    public Sequence SetLoops(int loops, LoopType loopType) { this.loops = loops; return this; }
    internal override bool Step(float deltaTime)
    {
        if (!parts[at].Step(deltaTime) || ++at < parts.Count) return false;
        at = 0;
        return --loops == 0;
    }
}

public static class DOTween
{
    public static Sequence Sequence() { var s = new Sequence(); Tween.running.Add(s); return s; }
}

public static class DOVirtual
{
    public static Tween DelayedCall(float delay, Action callback) => new Tween(delay, t => { if (t >= 1) callback(); });
}

public static class ShortcutExtensions
{
    public static Tween DOColor(this Material target, Color endValue, float duration) { Color? from = null; return new Tween(duration, t => target.color = Color.Lerp(from ??= target.color, endValue, t)); }
    public static Tween DOScale(this Transform target, Vector3 endValue, float duration) { Vector3? from = null; return new Tween(duration, t => target.localScale = Vector3.Lerp(from ??= target.localScale, endValue, t)); }
}
