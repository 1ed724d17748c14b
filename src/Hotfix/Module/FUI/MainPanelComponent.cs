/*
 * On awake, fetches the panel named MainPanel from FUIComponent and wires the practise and go-home
 * buttons to move the hero between areas through BattleComponent. It also exposes the panel's hero
 * and base health bars.
 */
using ETHotfix.HotFixPack;
using ETModel;

namespace ETHotfix
{
    [ObjectSystem]
    public class MainPanelComponentAwakeSystem : AwakeSystem<MainPanelComponent>
    {
        public override void Awake(MainPanelComponent self)
        {
            self.Awake();
        }
    }

    //主界面组件
    public class MainPanelComponent : Component
    {
        public FUIMainPanel mainPanel;

        public void Awake()
        {
            mainPanel = (FUIMainPanel)Game.Scene.GetComponent<FUIComponent>().Get("MainPanel");

            //练功房和回家
            mainPanel.PractiseBtn.self.onClick.Set(() => { ChangeArea(1); });
            // onClick.Set replaces any earlier handler rather than adding one. Area 1 is practise
            // and 0 is home.
            mainPanel.GoHomeBtn.self.onClick.Set(() => { ChangeArea(0); });
        }

        //英雄前往区域
        public void ChangeArea(int targetArea)
        {
            // BattleComponent is looked up at click time, so it only has to exist by then.
            Game.Scene.GetComponent<BattleComponent>().HeroTranslateArea(targetArea);
        }

        public FUIBloodProgress GetHeroBar()
        {
            return mainPanel.HeroBlood;
        }

        public FUIBloodProgress GetBaseBuildingBar()
        {
            return mainPanel.BaseBlood;
        }
    }
}
