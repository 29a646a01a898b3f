// Stand-in for spine-unity's SkeletonDataAsset (the imported skeleton data): only the type name is used.
namespace Spine.Unity
{
    public class SkeletonDataAsset
    {
    }
}
