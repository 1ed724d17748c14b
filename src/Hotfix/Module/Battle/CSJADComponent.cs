/*
 * Creates a rewarded video ad on Awake. ShowAdEntity plays it and raises the given event id only
 * when the callback reports the reward as verified.
 */
using ETModel;

namespace ETHotfix
{
    [ObjectSystem]
    public class CSJADComponentAwakeSystem : AwakeSystem<CSJADComponent>
    {
        public override void Awake(CSJADComponent self)
        {
            self.Awake();
        }
    }

    //穿山甲激励视频广告
    public class CSJADComponent : Component
    {
        public CSJ.RewardVideoAd rewardVideoAd;

        public void Awake()
        {
            rewardVideoAd = new CSJ.RewardVideoAd();
        }

        //播放激励视频, 看完后发出奖励事件
        public void ShowAdEntity(string prizeEventId)
        {
            rewardVideoAd.Show(rewardVerify =>
            {
                if (rewardVerify)
                {
                    // An event id with no handlers does nothing.
                    Game.EventSystem.Run(prizeEventId);
                }
            });
        }
    }
}
