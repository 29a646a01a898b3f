/*
 * Serializable choice between a fixed position and a percentage-based position.
 */
using System;

namespace Spine
{
    [Serializable]
    public enum PositionMode
    {
        Fixed,
        Percent
    }
}
