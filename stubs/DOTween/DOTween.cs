// Stand-in for the Asset Store package DOTween (DG.Tweening): tweens move linearly with the player loop's time.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T value);

    public delegate void TweenCallback();

    public class Tween
    {
        private readonly Action<float> _apply;
        private readonly float _duration;
        private float _elapsed;

        /// <summary>Runs after the end value is set.</summary>
        public TweenCallback onComplete;

        internal Tween(Action<float> apply, float duration)
        {
            _apply = apply;
            _duration = duration;
        }

        /// <summary>Moves the tween on; true when it has ended.</summary>
        internal bool Step(float deltaTime)
        {
            _elapsed += deltaTime;
            // A duration of zero or less gives t of 1 at the first step. t drives the value
            // directly, with no ease, while DOTween's default ease is OutQuad.
            float t = _duration <= 0 ? 1 : Math.Min(1, _elapsed / _duration);
            try
            {
                _apply(t);
                if (t < 1) return false;
                onComplete?.Invoke();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            return true;
        }
    }

    public static class DOTween
    {
        private static readonly List<Tween> Tweens = new List<Tween>();

        public static Tween To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            float start = getter();
            return Add(t => setter(start + (endValue - start) * t), duration);
        }

        internal static Tween Add(Action<float> apply, float duration)
        {
            var tween = new Tween(apply, duration);
            Tweens.Add(tween);
            return tween;
        }

        internal static void Step(float deltaTime)
        {
            foreach (var tween in Tweens.ToArray())
                if (tween.Step(deltaTime)) Tweens.Remove(tween);
        }

        internal static void KillAll() => Tweens.Clear();
    }

    public static class ShortcutExtensions
    {
        public static Tween DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            var start = target.localPosition;
            return DOTween.Add(t => target.localPosition = Vector3.Lerp(start, endValue, t), duration);
        }

        public static Tween DOScale(this Transform target, Vector3 endValue, float duration)
        {
            var start = target.localScale;
            return DOTween.Add(t => target.localScale = Vector3.Lerp(start, endValue, t), duration);
        }

        public static Tween DOSizeDelta(this RectTransform target, Vector2 endValue, float duration)
        {
            var start = target.sizeDelta;
            return DOTween.Add(t => target.sizeDelta = Vector3.Lerp(start, endValue, t), duration);
        }

        public static Tween DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return DOTween.To(() => target.alpha, a => target.alpha = a, endValue, duration);
        }
    }
}
