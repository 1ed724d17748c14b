// Stand-in for UnityEngine's Time: the game clock. The host plays Unity's part by calling Tick once per frame
// (and BeginFixedStep/EndFixedStep around each FixedUpdate); the game reads time, deltaTime, timeScale... as in Unity.
//
// Host loop, one frame:
//     Time.Tick(frameSeconds);                       // new frame: advances the clocks
//     while (Time.BeginFixedStep())                  // the fixed steps due by now (none while timeScale is 0)
//     {
//         ... FixedUpdate ...                        // here deltaTime == fixedDeltaTime, time == fixedTime
//         Time.EndFixedStep();
//     }
//     ... Update ...
// Time.Reset() puts the clock back to the start of a fresh game.
namespace UnityEngine
{
    public static class Time
    {
        private static double s_Time;
        private static double s_UnscaledTime;
        private static double s_FixedTime;
        private static float s_DeltaTime;
        private static float s_UnscaledDeltaTime;
        private static float s_TimeScale = 1f;
        private static bool s_InFixedStep;

        /// <summary>Scaled game time at the start of this frame (fixedTime inside a fixed step).</summary>
        public static float time => s_InFixedStep ? (float)s_FixedTime : (float)s_Time;

        /// <summary>Scaled seconds of this frame (fixedDeltaTime inside a fixed step).</summary>
        public static float deltaTime => s_InFixedStep ? fixedDeltaTime : s_DeltaTime;

        /// <summary>Real seconds since the start, ignoring timeScale.</summary>
        public static float unscaledTime => (float)s_UnscaledTime;

        /// <summary>Real seconds of this frame (inside a fixed step: the fixed step in real seconds).</summary>
        public static float unscaledDeltaTime
        {
            get
            {
                if (s_InFixedStep)
                {
                    return s_TimeScale > 0f ? fixedDeltaTime / s_TimeScale : 0f;
                }
                return s_UnscaledDeltaTime;
            }
        }

        public static float fixedDeltaTime { get; set; } = 0.02f;

        public static float timeScale
        {
            get => s_TimeScale;
            set => s_TimeScale = value;
        }

        /// <summary>Host: starts a new frame that lasted the given real seconds.</summary>
        public static void Tick(float unscaledDeltaTime)
        {
            s_InFixedStep = false;
            s_UnscaledDeltaTime = unscaledDeltaTime;
            s_UnscaledTime += unscaledDeltaTime;
            s_DeltaTime = unscaledDeltaTime * s_TimeScale;
            s_Time += s_DeltaTime;
        }

        /// <summary>
        /// Host: enters the next fixed step if one is due (fixedTime + fixedDeltaTime has been reached by time)
        /// and returns true; returns false when none is due. Call EndFixedStep after the step's FixedUpdate.
        /// </summary>
        public static bool BeginFixedStep()
        {
            double step = fixedDeltaTime;
            if (s_FixedTime + step > s_Time + 1e-6)
            {
                return false;
            }
            s_FixedTime += step;
            s_InFixedStep = true;
            return true;
        }

        /// <summary>Host: leaves the fixed step; time and deltaTime report the frame again.</summary>
        public static void EndFixedStep()
        {
            s_InFixedStep = false;
        }

        /// <summary>Host/tests: back to the start of a fresh game.</summary>
        public static void Reset()
        {
            s_Time = 0;
            s_UnscaledTime = 0;
            s_FixedTime = 0;
            s_DeltaTime = 0f;
            s_UnscaledDeltaTime = 0f;
            s_TimeScale = 1f;
            s_InFixedStep = false;
            fixedDeltaTime = 0.02f;
        }
    }
}
