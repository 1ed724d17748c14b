// Stand-in for the rewarded-video ad SDK (CSJ) behind CSJADComponent: no ad is served here; a shown video reports itself watched to the end.
using System;

namespace CSJ
{
    public sealed class RewardVideoAd
    {
        /// <summary>
        /// Plays the video; onClose gets whether the reward was earned.
        /// </summary>
        public void Show(Action<bool> onClose)
        {
            onClose(true);
        }
    }
}
