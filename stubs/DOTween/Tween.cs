// Stand-in for DOTween's Tween, Tweener, TweenCallback and Ease: a tween runs a value from its start
// to its end over a duration in scaled time, eased, possibly looping, then calls onComplete.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        Linear,
        OutQuad,
    }

    public abstract class Tween
    {
        /// <summary>Called once when the tween reaches its real end (never for endless loops).</summary>
        public TweenCallback onComplete;

        internal Ease ease = Ease.OutQuad;

        // Total runs; -1 runs for ever.
        internal int loops = 1;

        // The object whose destruction drops the tween.
        internal readonly UnityEngine.Object target;

        private readonly float mDuration;

        // Called once on the tween's first frame: reads the start value and returns the setter that
        // applies an eased fraction (0 at the start value, 1 at the end value).
        private readonly Func<Action<float>> mStartup;

        private Action<float> mApply;

        private float mElapsed;

        private int mCompletedLoops;

        internal Tween(UnityEngine.Object target, float duration, Func<Action<float>> startup)
        {
            this.target = target;
            mDuration = duration;
            mStartup = startup;
            TweenManager.Add(this);
        }

        /// <summary>Advances the tween by dt seconds; returns false once it has finished.</summary>
        internal bool Step(float dt)
        {
            if (mApply == null) mApply = mStartup();

            if (mDuration <= 0f)
            {
                mApply(1f);
                if (loops < 0) return true;
                Complete();
                return false;
            }

            mElapsed += dt;
            while (mElapsed >= mDuration)
            {
                if (loops >= 0 && mCompletedLoops + 1 >= loops)
                {
                    mApply(1f);
                    Complete();
                    return false;
                }
                // Each new loop restarts from the start value.
                mCompletedLoops++;
                mElapsed -= mDuration;
            }
            mApply(Evaluate(ease, mElapsed / mDuration));
            return true;
        }

        private void Complete()
        {
            if (onComplete != null) onComplete();
        }

        private static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.OutQuad: return t * (2f - t);
                default: return t;
            }
        }
    }

    /// <summary>A tween of one value of a target, as the shortcut methods return.</summary>
    public class Tweener : Tween
    {
        internal Tweener(UnityEngine.Object target, float duration, Func<Action<float>> startup)
            : base(target, duration, startup)
        {
        }
    }
}
