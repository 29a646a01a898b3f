// Stand-in for NGUI's UIProgressBar: keeps the bar's filled fraction.
using UnityEngine;

public class UIProgressBar : UIWidgetContainer
{
    private float mValue = 1f;

    /// <summary>Filled fraction of the bar, kept between 0 and 1.</summary>
    public float value
    {
        get { return mValue; }
        set { mValue = Mathf.Clamp01(value); }
    }
}
