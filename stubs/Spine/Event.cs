// Stand-in for the Spine runtime's Event (an animation event): only the type name is used.
namespace Spine
{
    public class Event
    {
    }
}
