/*
 * Serializable three-way rotate choice, with Tangent as the zero default value.
 */
using System;

namespace Spine
{
    [Serializable]
    public enum RotateMode
    {
        Tangent,
        Chain,
        ChainScale
    }
}
