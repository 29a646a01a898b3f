// Stand-in for DOTween's TweenSettingsExtensions: chainable SetEase and SetLoops.
namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        /// <summary>Sets the easing curve of the tween.</summary>
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        /// <summary>Sets how many times the tween runs, restarting from its start value each time;
        /// -1 runs for ever.</summary>
        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            t.loops = loops < 0 ? -1 : (loops == 0 ? 1 : loops);
            return t;
        }
    }
}
