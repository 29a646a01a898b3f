// Stand-in for NGUI's UIWidget: the base of drawn widgets, keeping their tint color and draw depth.
// Nothing is drawn; the values are kept for the scripts and the host to read.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    /// <summary>Tint of the widget; white shows it unchanged.</summary>
    public Color color = Color.white;

    /// <summary>Draw order among widgets: higher depths are drawn on top.</summary>
    public int depth;
}
