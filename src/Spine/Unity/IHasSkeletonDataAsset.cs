/*
 * Exposes the SkeletonDataAsset that a component uses, through a read-only property.
 */
namespace Spine.Unity
{
    public interface IHasSkeletonDataAsset
    {
        SkeletonDataAsset SkeletonDataAsset { get; }
    }
}
