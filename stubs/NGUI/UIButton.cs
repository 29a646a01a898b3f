// Stand-in for NGUI's UIButton: runs its onClick delegates when the object gets the OnClick message,
// only while the button is enabled; keeps its normal sprite name and shows it on the object's UISprite.
using System.Collections.Generic;

public class UIButton : UIButtonColor
{
    /// <summary>Delegates run, in order, on each click.</summary>
    public List<EventDelegate> onClick = new List<EventDelegate>();

    private string mNormalSprite;

    /// <summary>Sprite shown in the normal state; setting it updates the UISprite on this object.</summary>
    public string normalSprite
    {
        get { return mNormalSprite; }
        set
        {
            mNormalSprite = value;
            UISprite sprite = GetComponent<UISprite>();
            if (sprite != null) sprite.spriteName = value;
        }
    }

    // Sent by the engine (SendMessage("OnClick")) when the object is tapped.
    private void OnClick()
    {
        if (enabled) EventDelegate.Execute(onClick);
    }
}
