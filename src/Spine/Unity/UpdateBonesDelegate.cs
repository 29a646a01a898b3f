/*
 * Bone-update callback given an ISkeletonAnimation, the type used by that interface's events.
 */
namespace Spine.Unity
{
    public delegate void UpdateBonesDelegate(ISkeletonAnimation animated);
}
