// Stand-in for the DG.Tweening library (DOTween): the DOColor and DORotate shortcuts the scripts call. A
// tween runs from the current value to the end value over its duration in scaled time, driven by the
// engine's frames, eases out as the library does by default, and ends exactly on the end value.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public class Tweener
    {
        private readonly UnityEngine.Object target;
        private readonly float duration;
        private readonly Action<float> apply;
        private float elapsed;

        internal Tweener(UnityEngine.Object target, float duration, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.apply = apply;
            Engine.updaters.Add(Advance);
        }

        /// <summary>Returns false once the tween is over or its target is gone.</summary>
        private bool Advance(float deltaTime)
        {
            if (target == null)
                return false;
            elapsed += deltaTime;
            float t = duration <= 0 ? 1 : Mathf.Clamp01(elapsed / duration);
            apply(t * (2 - t));
            return t < 1;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOColor(this Graphic target, Color endValue, float duration)
        {
            Color from = target.color;
            return new Tweener(target, duration, k => target.color = k >= 1 ? endValue : from * (1 - k) + endValue * k);
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = target.eulerAngles;
            return new Tweener(target, duration, k => target.eulerAngles = k >= 1 ? endValue : from * (1 - k) + endValue * k);
        }
    }
}
