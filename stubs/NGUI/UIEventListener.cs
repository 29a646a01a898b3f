// Stand-in for NGUI's UIEventListener: a component whose onClick delegate, given the GameObject,
// runs when the object gets the OnClick message.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;

    // Sent by the engine (SendMessage("OnClick")) when the object is tapped.
    private void OnClick()
    {
        if (onClick != null) onClick(gameObject);
    }

    /// <summary>Returns the object's listener, adding one first if it has none.</summary>
    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null) listener = go.AddComponent<UIEventListener>();
        return listener;
    }
}
