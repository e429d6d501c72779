// Stand-in for NGUI: tweens and springs (UITweener, TweenPosition, TweenScale, TweenAlpha, SpringPanel, SpringPosition).
// An enabled tween moves its value from `from` to `to` over `duration` in its Update, then stops and fires onFinished.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    [NonSerialized] bool mStarted;
    [NonSerialized] float mFactor;

    public void AddOnFinished(EventDelegate.Callback del) { EventDelegate.Add(onFinished, del); }

    public void PlayForward() { enabled = true; }

    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = 0f;
        Sample(mFactor, false);
    }

    // The first frame after (re)starting samples the start value; the value moves from the next frame on (unscaled time).
    void Update()
    {
        float delta = Time.unscaledDeltaTime;
        if (!mStarted) { mStarted = true; delta = 0f; }
        mFactor += duration > 0f ? delta / duration : 1f;
        bool finished = mFactor >= 1f;
        mFactor = Mathf.Clamp01(mFactor);
        Sample(mFactor, finished);
        if (!finished) return;
        enabled = false;
        EventDelegate.Execute(onFinished);
    }

    void Sample(float factor, bool isFinished) { OnUpdate(Mathf.Clamp01(factor), isFinished); }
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
    public Vector3 target = Vector3.zero;
    public float strength = 10f;
    [NonSerialized] bool mActive;

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null) sp = go.AddComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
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
    }
}

// Springs an object to a target position; the game only switches it off.
public class SpringPosition : MonoBehaviour
{
}
