/*
 * On the reborn-video prize event, hides the main panel's reborn button and shows the prize
 * button; MainPanelComponent must already exist on the scene.
 */
using ETModel;

namespace ETHotfix
{
    /// <summary>
    /// 复活广告看完: 显示领取复活奖励的按钮
    /// </summary>
    [Event(EventIdType.RebornVideoPrizeEvent)]
    public class RebornVideoPrizeEvent_ShowRebornPrize : AEvent
    {
        public override void Run()
        {
            var startCom = Game.Scene.GetComponent<MainPanelComponent>().mainPanel.StartCom;
            startCom.RebornBtn.Visible = false;
            startCom.RebornPrizeBtn.Visible = true;
        }
    }
}
