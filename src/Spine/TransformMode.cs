/*
 * Flag set in which OnlyTranslation (7) combines NoRotationOrReflection (1) and
 * NoScaleOrReflection (6).
 */
using System;

namespace Spine
{
    [Flags]
    public enum TransformMode
    {
        Normal = 0,
        OnlyTranslation = 7,
        NoRotationOrReflection = 1,
        NoScale = 2,
        NoScaleOrReflection = 6
    }
}
