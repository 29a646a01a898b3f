/*
 * Exposes the SkeletonRenderer that a component is linked to, through a read-only property.
 */
namespace Spine.Unity
{
    public interface IHasSkeletonRenderer
    {
        SkeletonRenderer SkeletonRenderer { get; }
    }
}
