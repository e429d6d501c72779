// Stand-in for NGUI: tweens and springs (UITweener, TweenPosition, TweenScale, TweenAlpha, SpringPanel, SpringPosition).
// An enabled tween moves its value from `from` to `to` over `duration` in its Update, then stops and fires onFinished.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public static UITweener current;

    public float delay;
    public float duration = 1f;
    public bool ignoreTimeScale = true;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    [NonSerialized] bool mStarted;
    [NonSerialized] float mDelayLeft;
    [NonSerialized] float mFactor;
    [NonSerialized] float mDirection = 1f;

    public void AddOnFinished(EventDelegate.Callback del) { EventDelegate.Add(onFinished, del); }

    public void PlayForward() { Play(true); }
    public void Play(bool forward)
    {
        mDirection = forward ? 1f : -1f;
        enabled = true;
    }

    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = mDirection < 0f ? 1f : 0f;
        Sample(mFactor, false);
    }

    // The first frame after (re)starting samples the start value; the delay then runs before the value moves.
    void Update()
    {
        float delta = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        if (!mStarted) { mStarted = true; mDelayLeft = delay; delta = 0f; }
        if (mDelayLeft > 0f)
        {
            mDelayLeft -= delta;
            if (mDelayLeft > 0f) return;
            delta = -mDelayLeft;
            mDelayLeft = 0f;
        }
        mFactor += (duration > 0f ? delta / duration : 1f) * mDirection;
        bool finished = mDirection > 0f ? mFactor >= 1f : mFactor <= 0f;
        mFactor = Mathf.Clamp01(mFactor);
        Sample(mFactor, finished);
        if (!finished) return;
        enabled = false;
        UITweener previous = current;
        current = this;
        try { EventDelegate.Execute(onFinished); }
        finally { current = previous; }
    }

    public void Sample(float factor, bool isFinished) { OnUpdate(Mathf.Clamp01(factor), isFinished); }
    protected abstract void OnUpdate(float factor, bool isFinished);
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;
    public Vector3 value { get { return transform.localPosition; } set { transform.localPosition = value; } }
    protected override void OnUpdate(float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;
    public Vector3 value { get { return transform.localScale; } set { transform.localScale = value; } }
    protected override void OnUpdate(float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }
}

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;
    [NonSerialized] float mAlpha = 1f;

    // The alpha of the widget or panel on the same object.
    public float value
    {
        get { UIRect rect = (UIRect)gameObject.FindComponent(typeof(UIRect)); return rect != null ? rect.alpha : mAlpha; }
        set { mAlpha = value; UIRect rect = (UIRect)gameObject.FindComponent(typeof(UIRect)); if (rect != null) rect.alpha = value; }
    }
    protected override void OnUpdate(float factor, bool isFinished) { value = Mathf.Lerp(from, to, factor); }
}

// Moves a scroll view's panel to a target, shifting its clip offset the other way so the content stays in place.
public class SpringPanel : MonoBehaviour
{
    public delegate void OnFinished();

    public static SpringPanel current;
    public Vector3 target = Vector3.zero;
    public float strength = 10f;
    public OnFinished onFinished;
    [NonSerialized] bool mActive;

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null) sp = go.AddComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
        sp.onFinished = null;
        sp.mActive = true;
        sp.enabled = true;
        return sp;
    }

    void Update()
    {
        if (!mActive) return;
        Vector3 before = transform.localPosition;
        Vector3 after = Vector3.Lerp(before, target, 1f - (float)Math.Exp(-strength * Time.unscaledDeltaTime));
        bool done = Vector3.Distance(after, target) < 0.01f;
        if (done) after = target;
        transform.localPosition = after;
        UIPanel panel = (UIPanel)gameObject.FindComponent(typeof(UIPanel));
        if (panel != null)
        {
            panel.clipOffset = new Vector2(panel.clipOffset.x - (after.x - before.x), panel.clipOffset.y - (after.y - before.y));
            if (panel.onClipMove != null) panel.onClipMove(panel);
        }
        if (!done) return;
        mActive = false;
        enabled = false;
        if (onFinished == null) return;
        current = this;
        try { onFinished(); }
        finally { current = null; }
    }
}

// Springs an object to a target position (started by Begin).
public class SpringPosition : MonoBehaviour
{
    public delegate void OnFinished();

    public static SpringPosition current;
    public Vector3 target = Vector3.zero;
    public float strength = 10f;
    public bool worldSpace;
    public OnFinished onFinished;
    [NonSerialized] bool mActive;

    public static SpringPosition Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPosition sp = go.GetComponent<SpringPosition>();
        if (sp == null) sp = go.AddComponent<SpringPosition>();
        sp.target = pos;
        sp.strength = strength;
        sp.onFinished = null;
        sp.mActive = true;
        sp.enabled = true;
        return sp;
    }

    void Update()
    {
        if (!mActive) return;
        Vector3 now = worldSpace ? transform.position : transform.localPosition;
        Vector3 next = Vector3.Lerp(now, target, 1f - (float)Math.Exp(-strength * Time.unscaledDeltaTime));
        bool done = Vector3.Distance(next, target) < 0.01f;
        if (done) next = target;
        if (worldSpace) transform.position = next; else transform.localPosition = next;
        if (!done) return;
        mActive = false;
        enabled = false;
        if (onFinished == null) return;
        current = this;
        try { onFinished(); }
        finally { current = null; }
    }
}
