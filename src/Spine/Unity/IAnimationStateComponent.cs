/*
 * Lets a component expose its AnimationState through one read-only property.
 */
namespace Spine.Unity
{
    public interface IAnimationStateComponent
    {
        AnimationState AnimationState { get; }
    }
}
