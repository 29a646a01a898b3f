/*
 * When to disable after playing; DoNotDisable is zero, between the two directional choices.
 */
namespace AnimationOrTween
{
    public enum DisableCondition
    {
        DisableAfterReverse = -1,
        DoNotDisable,
        DisableAfterForward
    }
}
