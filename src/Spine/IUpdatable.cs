/*
 * Contract for any object that can be stepped by calling Update.
 */
namespace Spine
{
    public interface IUpdatable
    {
        void Update();
    }
}
