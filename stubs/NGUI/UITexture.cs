// Stand-in for NGUI's UITexture: a widget drawing a texture through a material it keeps.
using UnityEngine;

public class UITexture : UIWidget
{
    /// <summary>Material the texture is drawn with; scripts swap it to highlight the widget.</summary>
    public Material material;
}
