// Stand-in for DOTween's Ease: the easing curves the code names (Linear, OutExpo) plus OutQuad, DOTween's default ease.
using System;

namespace DG.Tweening
{
    public enum Ease
    {
        Linear,
        OutQuad,
        OutExpo,
    }

    internal static class EaseFunctions
    {
        /// <summary>Maps elapsed fraction t in [0,1] to the eased fraction.</summary>
        public static double Evaluate(Ease ease, double t)
        {
            if (t <= 0) return 0;
            if (t >= 1) return 1;
            switch (ease)
            {
                case Ease.Linear:
                    return t;
                case Ease.OutQuad:
                    return 1 - (1 - t) * (1 - t);
                case Ease.OutExpo:
                    return 1 - Math.Pow(2, -10 * t);
                default:
                    return t;
            }
        }
    }
}
