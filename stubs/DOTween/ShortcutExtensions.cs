// Stand-in for DOTween's ShortcutExtensions: tweens of a Transform's position and scale. Start
// values are read on the tween's first frame.
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        /// <summary>Tweens localPosition.y to endValue over duration seconds.</summary>
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                float start = target.localPosition.y;
                return t =>
                {
                    Vector3 p = target.localPosition;
                    p.y = start + (endValue - start) * t;
                    target.localPosition = p;
                };
            });
        }

        /// <summary>Tweens position.x to endValue over duration seconds.</summary>
        public static Tweener DOMoveX(this Transform target, float endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                float start = target.position.x;
                return t =>
                {
                    Vector3 p = target.position;
                    p.x = start + (endValue - start) * t;
                    target.position = p;
                };
            });
        }

        /// <summary>Tweens localScale to endValue over duration seconds.</summary>
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                Vector3 start = target.localScale;
                return t => target.localScale = start + (endValue - start) * t;
            });
        }
    }
}
