/*
 * Four blend modes, numbered zero through three in their declared order.
 */
namespace Spine
{
    public enum BlendMode
    {
        Normal,
        Additive,
        Multiply,
        Screen
    }
}
