/*
 * Serializable three-value pose choice for mixing, with Setup as the zero default.
 */
using System;

namespace Spine
{
    [Serializable]
    public enum MixPose
    {
        Setup,
        Current,
        CurrentLayered
    }
}
