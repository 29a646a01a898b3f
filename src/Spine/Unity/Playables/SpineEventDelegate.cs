/*
 * Callback signature for handlers that receive a single Spine Event argument.
 */
namespace Spine.Unity.Playables
{
    public delegate void SpineEventDelegate(Event e);
}
