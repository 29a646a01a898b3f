/*
 * Serializable texture wrap mode, with MirroredRepeat as zero and so the default.
 */
using System;

namespace Spine
{
    [Serializable]
    public enum TextureWrap
    {
        MirroredRepeat,
        ClampToEdge,
        Repeat
    }
}
