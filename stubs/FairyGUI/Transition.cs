// Stand-in for FairyGUI's Transition (and PlayCompleteCallback): a named animation of a component; it records that it plays for its duration on the tween clock (nothing moves).
using DG.Tweening;

namespace FairyGUI
{
    public delegate void PlayCompleteCallback();

    public class Transition
    {
        private Tweener _tween;
        private PlayCompleteCallback _onComplete;
        private float _elapsed;

        public Transition(string name, float duration)
        {
            this.name = name;
            this.duration = duration;
        }

        public string name;

        public GComponent owner { get; internal set; }

        /// <summary>Seconds one play lasts (from the package).</summary>
        public float duration { get; }

        public bool playing { get; private set; }

        /// <summary>Plays that were started (host/tests can tell that it played).</summary>
        public int playCount { get; private set; }

        public void Play()
        {
            Play(1, 0, null);
        }

        public void Play(PlayCompleteCallback onComplete)
        {
            Play(1, 0, onComplete);
        }

        /// <summary>Plays times times (-1: until stopped) after delay seconds; onComplete runs at the end.</summary>
        public void Play(int times, float delay, PlayCompleteCallback onComplete)
        {
            Stop(true, false);
            playing = true;
            playCount++;
            _onComplete = onComplete;
            if (times == 0)
            {
                times = 1;
            }
            if (duration <= 0 && delay <= 0)
            {
                if (times < 0)
                {
                    return;
                }
                OnComplete();
                return;
            }
            _elapsed = 0;
            float total = times < 0 ? duration : delay + duration * times;
            _tween = DOTween.To(() => _elapsed, v => _elapsed = v, total, total <= 0 ? 0.0001f : total).SetEase(Ease.Linear);
            if (times < 0)
            {
                _tween.SetLoops(-1);
            }
            else
            {
                _tween.OnComplete(OnComplete);
            }
        }

        private void OnComplete()
        {
            _tween = null;
            playing = false;
            PlayCompleteCallback cb = _onComplete;
            _onComplete = null;
            cb?.Invoke();
        }

        public void Stop()
        {
            Stop(true, false);
        }

        /// <summary>Stops playing; processCallback runs the pending onComplete.</summary>
        public void Stop(bool setToComplete, bool processCallback)
        {
            if (!playing)
            {
                return;
            }
            playing = false;
            Tweener t = _tween;
            _tween = null;
            t?.Kill();
            PlayCompleteCallback cb = _onComplete;
            _onComplete = null;
            if (processCallback)
            {
                cb?.Invoke();
            }
        }
    }
}
