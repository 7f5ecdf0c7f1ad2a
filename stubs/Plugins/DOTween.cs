// Small replacement of the DOTween plug-in (not DOTween): the tweens that the game calls, advanced
// every frame by the engine stand-in and ending on their end value after their duration.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease
    {
        Unset,
        Linear,
        OutQuad,
    }

    public class Tweener
    {
        internal UnityEngine.Object target;
        internal float duration;
        internal float elapsed;
        internal Action<float> apply;
        internal Ease ease = Ease.OutQuad;

        /// <summary>
        /// SetEase is the only setting this stub's Tweener offers; DOTween's Tweener also has
        /// delays, loops and callbacks.
        /// </summary>
        public Tweener SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }
    }

    public static class ShortcutExtensions
    {
        static readonly List<Tweener> tweens = new List<Tweener>();

        static ShortcutExtensions()
        {
            Host.Tweens += Step;
            Host.Cleared += tweens.Clear;
        }

        static Tweener Add(UnityEngine.Object target, float duration, Action<float> apply)
        {
            Tweener tween = new Tweener { target = target, duration = duration, apply = apply };
            tweens.Add(tween);
            return tween;
        }

        static void Step()
        {
            foreach (Tweener tween in tweens.ToArray())
            {
                if (tween.target == null)
                {
                    tweens.Remove(tween);
                    continue;
                }
                tween.elapsed += Time.deltaTime;
                // A small margin, so that summed frame steps end the tween on its last frame.
                float t = tween.elapsed >= tween.duration - 0.0001f ? 1 : tween.elapsed / tween.duration;
                // Every ease but Linear, Unset included, takes the OutQuad curve t(2 - t), so t
                // 0.5 gives 0.75; DOTween has many more eases, which this enum lacks.
                tween.apply(tween.ease == Ease.Linear ? t : t * (2 - t));
                if (t >= 1)
                {
                    tweens.Remove(tween);
                }
            }
        }

        public static Tweener DOFade(this CanvasGroup group, float endValue, float duration)
        {
            float start = group.alpha;
            return Add(group, duration, t => group.alpha = Mathf.Lerp(start, endValue, t));
        }

        public static Tweener DOFade(this UnityEngine.UI.Image image, float endValue, float duration)
        {
            float start = image.color.a;
            return Add(image, duration, t =>
            {
                Color color = image.color;
                color.a = Mathf.Lerp(start, endValue, t);
                image.color = color;
            });
        }

        public static Tweener DOFade(this AudioSource source, float endValue, float duration)
        {
            float start = source.volume;
            return Add(source, duration, t => source.volume = Mathf.Lerp(start, endValue, t));
        }

        public static Tweener DOMove(this Transform transform, Vector3 endValue, float duration)
        {
            Vector3 start = transform.position;
            return Add(transform, duration, t => transform.position = Vector3.Lerp(start, endValue, t));
        }

        /// <summary>
        /// Turns each axis the short way round, as DOTween's default rotate mode does.
        /// </summary>
        public static Tweener DORotate(this Transform transform, Vector3 endValue, float duration)
        {
            Vector3 start = transform.eulerAngles;
            Vector3 delta = new Vector3(ShortAngle(start.x, endValue.x), ShortAngle(start.y, endValue.y), ShortAngle(start.z, endValue.z));
            return Add(transform, duration, t => transform.eulerAngles = start + delta * t);
        }

        static float ShortAngle(float from, float to)
        {
            float delta = (to - from) % 360;
            if (delta > 180) delta -= 360;
            if (delta < -180) delta += 360;
            return delta;
        }

        public static Tweener DOColor(this Material material, Color endValue, float duration)
        {
            Color start = material.color;
            return Add(material, duration, t => material.color = Color.Lerp(start, endValue, t));
        }
    }
}
