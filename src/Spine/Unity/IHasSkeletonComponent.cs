/*
 * Gives access to an ISkeletonComponent through a single read-only property.
 */
namespace Spine.Unity
{
    public interface IHasSkeletonComponent
    {
        ISkeletonComponent SkeletonComponent { get; }
    }
}
