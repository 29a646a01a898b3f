/*
 * Serializable spacing choice of length, fixed or percent, with Length as default.
 */
using System;

namespace Spine
{
    [Serializable]
    public enum SpacingMode
    {
        Length,
        Fixed,
        Percent
    }
}
