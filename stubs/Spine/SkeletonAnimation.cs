// Stand-in for spine-unity's SkeletonAnimation: keeps the name of the animation it would play and
// draws nothing.
namespace Spine.Unity
{
    public class SkeletonAnimation : SkeletonRenderer
    {
        /// <summary>Name of the animation being played.</summary>
        public string AnimationName { get; set; }
    }
}
