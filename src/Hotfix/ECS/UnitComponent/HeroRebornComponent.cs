/*
 * Runs the hero's death countdown. Awake clears the hero's buffs and its death-time numerics and
 * calls the battle component's DeadReturnHome. It then shows the death panel and sets a revive
 * time 8 seconds ahead. FixedUpdate writes the remaining whole seconds to the panel. Once that
 * time has passed, Reborn hides the panel, revives the hero, reapplies equipment stats and removes
 * this component. Dispose hides the panel again.
 */
using ETModel;
using ETHotfix.HotFixPack;
using FairyGUI;
using System;
using UnityEngine;
using GameObject = UnityEngine.GameObject;

namespace ETHotfix
{
    [ObjectSystem]
    public class HeroRebornComponentAwakeSystem : AwakeSystem<HeroRebornComponent>
    {
        public override void Awake(HeroRebornComponent self)
        {
            self.Awake();
        }
    }
    [ObjectSystem]
    public class HeroRebornComponentFixedUpdateSystem : FixedUpdateSystem<HeroRebornComponent>
    {
        public override void FixedUpdate(HeroRebornComponent self)
        {
            self.FixedUpdate();
        }
    }

    public class HeroRebornComponent : Component
    {
        public float targetTime;
        public float delay;
        public HeroEntity entity;

        public FUIDeadCom deadCom;

        public void Awake()
        {
            entity = GetParent<HeroEntity>();
            delay = 8;
            targetTime = Time.time + delay;
            Game.Scene.GetComponent<BuffComponent>().RemoveBuffOnUnitDead(entity.Id);

            entity.ClearNumericOnDead();

            Game.Scene.GetComponent<BattleComponent>().DeadReturnHome();

            deadCom = Game.Scene.GetComponent<BattleComponent>().mainpanelCom.mainPanel.DeadCom;
            deadCom.Visible = true;
        }

        public void FixedUpdate()
        {
            // Any exception from the UI update or from Reborn is logged and swallowed, so later
            // ticks still run.
            try 
            {
                float leftTime = targetTime - Time.time;
                // The cast truncates, so 7.9 seconds left shows as 7, and the final fraction of a
                // second shows 0.
                deadCom.LeftTime.text = (int)leftTime + "";
                
                //ui界面显示剩余时间
                if (Time.time > targetTime)
                {
                    Reborn();
                }
            }
            catch (Exception e)
            {

                Log.Error(e.ToString());
            }
           
        }

        public void Reborn()
        {    
            deadCom.Visible = false;

            //Unit复活功能写在HeroEntity中，方便和ui绑定
            entity.DefaultReborn();
            // Equipment stats are reapplied after DefaultReborn so the revived hero carries them
            // again.
            Game.Scene.GetComponent<EquipmentComponent>().InitEquipForProperty();

            // Removing the component ends the per-frame countdown for this hero.
            entity.RemoveComponent<HeroRebornComponent>();
        }

        public override void Dispose()
        {
            base.Dispose();
            deadCom.Visible = false;
        }
    }
}
