/*
 * Exposes a Skeleton plus three bone-update events, named local, world and complete, that
 * subscribers can hook.
 */
namespace Spine.Unity
{
    public interface ISkeletonAnimation
    {
        event UpdateBonesDelegate UpdateLocal;

        event UpdateBonesDelegate UpdateWorld;

        event UpdateBonesDelegate UpdateComplete;

        Skeleton Skeleton { get; }
    }
}
