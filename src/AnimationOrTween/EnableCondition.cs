/*
 * Three choices for handling a disabled target before playing; DoNothing is the zero default.
 */
namespace AnimationOrTween
{
    public enum EnableCondition
    {
        DoNothing,
        EnableThenPlay,
        IgnoreDisabledState
    }
}
