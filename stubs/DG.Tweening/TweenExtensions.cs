// Stand-in for DOTween's TweenExtensions: controlling and querying a live tween (play, pause, restart, kill, state).
namespace DG.Tweening
{
    public static class TweenExtensions
    {
        public static T Play<T>(this T t) where T : Tween
        {
            t?.DoPlay();
            return t;
        }

        public static T Pause<T>(this T t) where T : Tween
        {
            t?.DoPause();
            return t;
        }

        /// <summary>Resumes a paused tween (tweens here only play forward); no effect once complete.</summary>
        public static void PlayForward(this Tween t)
        {
            t?.DoPlay();
        }

        /// <summary>Back to the start value and loop 0, delay included, and plays.</summary>
        public static void Restart(this Tween t)
        {
            t?.DoRestart();
        }

        /// <summary>Kills the tween; with complete = true it first jumps to the end and fires OnComplete.</summary>
        public static void Kill(this Tween t, bool complete = false)
        {
            t?.DoKill(complete);
        }

        public static bool IsActive(this Tween t)
        {
            return t != null && t.active;
        }

        public static bool IsPlaying(this Tween t)
        {
            return t != null && t.active && t.isPlaying;
        }
    }
}
