// Stand-in for DOTween's Tween/Tweener: a value animation over game time with delay, loops, easing, pause/play and callbacks.
using System;

namespace DG.Tweening
{
    public abstract class Tween
    {
        internal UpdateType updateType = UpdateType.Normal;
        internal bool isIndependentUpdate;
        internal bool autoKill = true;
        internal Ease easeType = Ease.OutQuad;
        internal int loops = 1;                 // -1 = infinite
        internal float delay;
        internal float duration;

        internal TweenCallback onUpdate;
        internal TweenCallback onStepComplete;
        internal TweenCallback onComplete;
        internal TweenCallback onPlay;

        internal bool active = true;            // false once killed
        internal bool isPlaying = true;         // tweens autoplay from creation
        internal bool isComplete;
        internal bool playedOnce;               // OnPlay fired for the current run
        internal bool delayComplete;
        internal double elapsedDelay;
        internal double position;               // time inside the current loop
        internal int completedLoops;
        internal int version;                   // bumped on Restart/Pause/Kill so a running Advance can stop

        internal abstract void Startup();       // reads the start value (first time only)
        internal abstract void ApplyStart();    // puts the target back to the start value
        internal abstract void Apply(double easedFraction);

        /// <summary>
        /// In this stub a tween moves only when the host calls DOTween.Tick, whereas DOTween itself
        /// advances tweens from its own update loop.
        /// </summary>
        internal void Advance(double dt)
        {
            if (!active || !isPlaying || isComplete)
            {
                return;
            }
            int v = version;

            if (!delayComplete)
            {
                elapsedDelay += dt;
                if (elapsedDelay < delay)
                {
                    return;
                }
                dt = elapsedDelay - delay;
                delayComplete = true;
            }

            Startup();

            if (!playedOnce)
            {
                playedOnce = true;
                onPlay?.Invoke();
                if (!Running(v)) return;
            }

            position += dt;
            while (true)
            {
                if (duration > 0 && position < duration)
                {
                    Apply(EaseFunctions.Evaluate(easeType, position / duration));
                    onUpdate?.Invoke();
                    return;
                }

                // A loop's end has been reached.
                Apply(1);
                onUpdate?.Invoke();
                if (!Running(v)) return;

                completedLoops++;
                // Each loop here starts over from the start value: this stub has no LoopType, so
                // the Yoyo and Incremental loops that DOTween's SetLoops offers are not available.
                position = duration > 0 ? position - duration : 0;
                bool last = loops >= 0 && completedLoops >= Math.Max(loops, 1);
                if (last)
                {
                    isComplete = true;
                    isPlaying = false;
                }

                onStepComplete?.Invoke();
                if (last)
                {
                    if (!active) return;
                    onComplete?.Invoke();
                    if (autoKill && active)
                    {
                        DOTween.Remove(this);
                    }
                    return;
                }
                if (!Running(v)) return;
                if (duration <= 0)
                {
                    // An infinite zero-length loop completes one step per tick.
                    return;
                }
            }
        }

        private bool Running(int v)
        {
            return active && isPlaying && version == v;
        }

        internal void DoPlay()
        {
            if (!active || isPlaying || isComplete)
            {
                return;
            }
            isPlaying = true;
            version++;
            if (playedOnce)
            {
                onPlay?.Invoke();
            }
        }

        internal void DoPause()
        {
            if (!active || !isPlaying)
            {
                return;
            }
            isPlaying = false;
            version++;
        }

        internal void DoRestart()
        {
            if (!active)
            {
                return;
            }
            version++;
            position = 0;
            completedLoops = 0;
            isComplete = false;
            elapsedDelay = 0;
            delayComplete = false;
            playedOnce = false;
            ApplyStart();
            isPlaying = true;
        }

        internal void DoKill(bool complete)
        {
            if (!active)
            {
                return;
            }
            if (complete && !isComplete)
            {
                Startup();
                Apply(1);
                isComplete = true;
                isPlaying = false;
                onUpdate?.Invoke();
                if (active)
                {
                    onComplete?.Invoke();
                }
            }
            DOTween.Remove(this);
        }

        internal void MarkKilled()
        {
            active = false;
            isPlaying = false;
            version++;
        }
    }

    public abstract class Tweener : Tween
    {
    }

    internal sealed class TweenerCore<T> : Tweener
    {
        private readonly DOGetter<T> getter;
        private readonly DOSetter<T> setter;
        private readonly T endValue;
        private readonly Func<T, T, double, T> lerp;
        private T startValue;
        private bool started;

        public TweenerCore(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, double, T> lerp)
        {
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
            this.lerp = lerp;
        }

        internal override void Startup()
        {
            if (started)
            {
                return;
            }
            started = true;
            startValue = getter();
        }

        internal override void ApplyStart()
        {
            if (started)
            {
                setter(startValue);
            }
        }

        internal override void Apply(double easedFraction)
        {
            setter(easedFraction >= 1 ? endValue : lerp(startValue, endValue, easedFraction));
        }
    }
}
