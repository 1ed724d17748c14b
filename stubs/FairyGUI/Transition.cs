// Stand-in for FairyGUI's Transition: a named animation of a component; it records that it plays for its duration on the tween clock (nothing moves).
using DG.Tweening;

namespace FairyGUI
{
    public class Transition
    {
        private readonly float _duration;
        private Tweener _tween;
        private float _elapsed;

        public Transition(string name, float duration)
        {
            this.name = name;
            _duration = duration;
        }

        public string name;

        public bool playing { get; private set; }

        /// <summary>Plays times times (-1: until stopped).</summary>
        public void Play(int times = 1)
        {
            Stop();
            playing = true;
            _elapsed = 0;
            float total = times < 0 ? _duration : _duration * times;
            _tween = DOTween.To(() => _elapsed, v => _elapsed = v, total, total).SetEase(Ease.Linear);
            if (times < 0)
            {
                _tween.SetLoops(-1);
            }
            else
            {
                _tween.OnComplete(() => playing = false);
            }
        }

        public void Stop()
        {
            playing = false;
            _tween?.Kill();
            _tween = null;
        }
    }
}
