// Stand-in for DOTween's DOTween class: creates tweens (To), keeps the live ones and advances them on the host's clock.
// Host-facing: Tick(updateType, deltaTime, unscaledDeltaTime) once per update pass, KillAll() to start a fresh game.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        private static readonly List<Tween> s_Tweens = new List<Tween>();

        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            return Add(new TweenerCore<int>(getter, setter, endValue, duration,
                (a, b, t) => (int)Math.Round(a + (b - a) * t, MidpointRounding.AwayFromZero)));
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Add(new TweenerCore<float>(getter, setter, endValue, duration,
                (a, b, t) => (float)(a + (b - a) * t)));
        }

        public static Tweener To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration)
        {
            return Add(new TweenerCore<Vector2>(getter, setter, endValue, duration,
                (a, b, t) => new Vector2((float)(a.x + (b.x - a.x) * t), (float)(a.y + (b.y - a.y) * t))));
        }

        /// <summary>
        /// Host: advances every live tween of the given update type; tweens set to independent update
        /// (SetUpdate(true)) use unscaledDeltaTime, the others deltaTime. Tweens created or killed by
        /// callbacks during the tick take effect from the next tick.
        /// </summary>
        public static void Tick(UpdateType updateType, float deltaTime, float unscaledDeltaTime)
        {
            Tween[] snapshot = s_Tweens.ToArray();
            foreach (Tween t in snapshot)
            {
                if (!t.active || t.updateType != updateType)
                {
                    continue;
                }
                t.Advance(t.isIndependentUpdate ? unscaledDeltaTime : deltaTime);
            }
        }

        /// <summary>Kills every live tween (without completing them).</summary>
        public static void KillAll()
        {
            foreach (Tween t in s_Tweens.ToArray())
            {
                t.DoKill(false);
            }
        }

        private static Tweener Add(Tweener t)
        {
            s_Tweens.Add(t);
            return t;
        }

        internal static void Remove(Tween t)
        {
            t.MarkKilled();
            s_Tweens.Remove(t);
        }
    }
}
