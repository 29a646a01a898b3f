// Stand-in for NGUI's UISprite: a widget showing a named atlas sprite, possibly only partly filled.
using UnityEngine;

public class UISprite : UIWidget
{
    /// <summary>Name of the sprite shown from the atlas.</summary>
    public string spriteName;

    private float mFillAmount = 1f;

    /// <summary>Shown fraction of a filled sprite, kept between 0 and 1.</summary>
    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = Mathf.Clamp01(value); }
    }
}
