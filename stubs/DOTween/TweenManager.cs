// Stand-in for DOTween's tween engine: advances every live tween once a frame, hooked onto the
// engine's frame event, and drops tweens whose target has been destroyed.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    internal static class TweenManager
    {
        private static readonly List<Tween> sTweens = new List<Tween>();

        private static bool sHooked;

        internal static void Add(Tween tween)
        {
            if (!sHooked)
            {
                Engine.onFrame += Update;
                sHooked = true;
            }
            sTweens.Add(tween);
        }

        private static void Update()
        {
            float dt = Time.deltaTime;
            // Tweens made during this frame (e.g. from onComplete) start on the next one.
            Tween[] running = sTweens.ToArray();
            for (int i = 0; i < running.Length; ++i)
            {
                Tween tween = running[i];
                if (tween.target == null)
                {
                    sTweens.Remove(tween);
                    continue;
                }
                if (!tween.Step(dt)) sTweens.Remove(tween);
            }
        }
    }
}
