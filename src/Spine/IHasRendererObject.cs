/*
 * Exposes an untyped renderer object, so callers must cast it themselves.
 */
namespace Spine
{
    public interface IHasRendererObject
    {
        object RendererObject { get; }
    }
}
