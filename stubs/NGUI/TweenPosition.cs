// Stand-in for NGUI's TweenPosition: moves localPosition between from and to over duration seconds
// (scaled time), forward or in reverse, and disables itself when it arrives.
using UnityEngine;

public class TweenPosition : MonoBehaviour
{
    public Vector3 from;

    public Vector3 to;

    /// <summary>Seconds for a whole run from one end to the other.</summary>
    public float duration = 0.3f;

    // 0 is at from, 1 at to.
    private float mFactor;

    // +1 plays toward to, -1 toward from. A tween enabled in the scene plays forward, as NGUI's does.
    private float mDirection = 1f;

    /// <summary>Where the tween stands, 0 at from and 1 at to.</summary>
    public float tweenFactor
    {
        get { return mFactor; }
        set { mFactor = Mathf.Clamp01(value); }
    }

    /// <summary>Enables the tween and plays it toward to from where it is.</summary>
    public void PlayForward()
    {
        mDirection = 1f;
        enabled = true;
    }

    /// <summary>Enables the tween and plays it back toward from from where it is.</summary>
    public void PlayReverse()
    {
        mDirection = -1f;
        enabled = true;
    }

    private void Update()
    {
        float step = duration > 0f ? Time.deltaTime / duration : 1f;
        mFactor = Mathf.Clamp01(mFactor + mDirection * step);
        transform.localPosition = Vector3.Lerp(from, to, mFactor);

        bool arrived = mDirection > 0f ? mFactor >= 1f : mFactor <= 0f;
        if (arrived) enabled = false;
    }
}
