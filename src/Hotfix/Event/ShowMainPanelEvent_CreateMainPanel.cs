/*
 * On the show-main-panel event, loads the UI package, creates the main panel and adds it to
 * FUIComponent under its resource name. Then it adds the scene's gameplay components in order.
 */
using ETHotfix.HotFixPack;
using ETModel;
using FairyGUI;

namespace ETHotfix
{
    [Event(EventIdType.ShowMainPanelEvent)]
    public class ShowMainPanelEvent_CreateMainPanel : AEvent
    {
        public override void Run()
        {
            UIPackage.AddPackage(FUIPackage.HotFixPack);

            FUIComponent fuiComponent = Game.Scene.AddComponent<FUIComponent>();
            FUIMainPanel mainPanel = FUIMainPanel.CreateInstance();
            mainPanel.Name = FUIMainPanel.UIResName;
            fuiComponent.Add(mainPanel);

            Game.Scene.AddComponent<ConfigComponent>();
            Game.Scene.AddComponent<SkillLevelConfigComponent>();
            Game.Scene.AddComponent<TimerComponent>();
            // MainPanelComponent's Awake fetches the panel from FUIComponent, so the panel must be
            // added above before this line.
            Game.Scene.AddComponent<MainPanelComponent>();
            Game.Scene.AddComponent<BuffComponent>();
            Game.Scene.AddComponent<GlobalAreaComponent>();
            Game.Scene.AddComponent<BattleComponent>();
            Game.Scene.AddComponent<SkillSelectComponent>();
            Game.Scene.AddComponent<CSJADComponent>();
        }
    }
}
