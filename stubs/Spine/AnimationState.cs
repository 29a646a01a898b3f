// Stand-in for the Spine runtime's AnimationState: only the type name is used by the game's scripts.
namespace Spine
{
    public class AnimationState
    {
    }
}
