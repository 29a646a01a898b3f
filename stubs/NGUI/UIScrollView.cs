// Stand-in for NGUI's UIScrollView: a press starts a drag (onDragStarted), MoveRelative moves the
// view's transform, and the release ends it (onDragFinished).
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public delegate void OnDragNotification();

    public OnDragNotification onDragStarted;

    public OnDragNotification onDragFinished;

    private bool mPressed;

    /// <summary>Press(true) starts a drag; Press(false) ends the drag in progress.</summary>
    public void Press(bool pressed)
    {
        if (pressed)
        {
            if (mPressed) return;
            mPressed = true;
            if (onDragStarted != null) onDragStarted();
        }
        else
        {
            if (!mPressed) return;
            mPressed = false;
            if (onDragFinished != null) onDragFinished();
        }
    }

    /// <summary>Moves the view by the given offset in its parent's space.</summary>
    public void MoveRelative(Vector3 relative)
    {
        transform.localPosition = transform.localPosition + relative;
    }
}
