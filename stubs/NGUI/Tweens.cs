// Small working replacement for the NGUI tween components TweenPosition, TweenScale and TweenAlpha.
// A tween does not play until told; while playing it moves its value toward the end each frame, and
// at the end it stops, disables itself and calls its finish callbacks (a list the host fills).
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    public List<Action> onFinished = new List<Action>();
    float factor;
    int direction;

    protected UITweener()
    {
        on = false;
    }

    /// <summary>Back to the start, and shown there.</summary>
    public void ResetToBeginning()
    {
        factor = 0;
        Apply(0);
    }

    public void PlayForward() => Play(1);

    public void PlayReverse() => Play(-1);

    void Play(int way)
    {
        direction = way;
        enabled = true;
    }

    void Update()
    {
        if (direction == 0) return;
        factor = Math.Clamp(factor + direction * Time.deltaTime / duration, 0f, 1f);
        Apply(factor);
        if (factor == (direction > 0 ? 1f : 0f))
        {
            direction = 0;
            enabled = false;
            foreach (Action finished in onFinished.ToArray()) finished();
        }
    }

    protected abstract void Apply(float at);
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;

    protected override void Apply(float at) => transform.localPosition = Vector3.Lerp(from, to, at);
}

public class TweenScale : UITweener
{
    public Vector3 from = new Vector3(1, 1, 1), to = new Vector3(1, 1, 1);

    protected override void Apply(float at) => transform.localScale = Vector3.Lerp(from, to, at);
}

public class TweenAlpha : UITweener
{
    public float from, to = 1;
    public float value;

    protected override void Apply(float at) => value = from + (to - from) * at;
}
