/*
 * Runs a hero's death-and-revive cycle. OnInit clears the hero's buffs, sets two deadlines,
 * registers itself, calls ClearNumericOnDead and BattleComponent.DeadReturnHome, and shows the
 * death panel. Every fixed tick updates the countdown. Once the first deadline passes, a
 * still-dead hero is revived and para.SubDamagePercent is applied through
 * EntityBattleCommonComponent. After the second deadline, OnEnd subtracts that percentage again.
 */
using ETModel;
using UnityEngine;
using ETHotfix.HotFixPack;

namespace ETHotfix
{
    [ObjectSystem]
    public class RebornBuffEntityAwakeSystem : AwakeSystem<RebornBuffEntity, GameUnit, RebornBuffPara>
    {
        public override void Awake(RebornBuffEntity self, GameUnit to, RebornBuffPara para)
        {

            self.Awake(to, para);
        }
    }

    [ObjectSystem]
    public class RebornBuffEntityFixedUpdateSystem : FixedUpdateSystem<RebornBuffEntity>
    {
        public override void FixedUpdate(RebornBuffEntity self)
        {
            self.FixedUpdate();
        }
    }

    public class RebornBuffEntity : BuffBaseEntity
    {
        public RebornBuffPara para;
        public float rebornTargetTime;
        public float SubDamageTime;
        public int AddPercent;
        public HeroEntity hero;
        public FUIDeadCom deadCom;

        public void Awake(GameUnit to, RebornBuffPara para)
        {
            ToEntity = to;
            this.para = JsonHelper.Clone(para);
            // The cast throws InvalidCastException if the target is not a HeroEntity.
            hero = (HeroEntity)ToEntity;
        }
        public override void OnInit()
        {
            base.OnInit();
            // Existing buffs are cleared before this one is registered.
            Game.Scene.GetComponent<BuffComponent>().RemoveBuffOnUnitDead(hero.Id);
            rebornTargetTime =  Time.time + para.Duration;
            // For example, at Time.time 100 with Duration 5 and SubDamageDuration 3, the hero
            // revives at 105 and the buff ends after 108.
            SubDamageTime = rebornTargetTime + para.SubDamageDuration;
            Game.Scene.GetComponent<BuffComponent>().AddBuff(ToEntity.Id,this);
            isRunning = true;
            hero.ClearNumericOnDead();
            Game.Scene.GetComponent<BattleComponent>().DeadReturnHome();
            deadCom = Game.Scene.GetComponent<BattleComponent>().mainpanelCom.mainPanel.DeadCom;
            deadCom.Visible = true;

        }

        

        public override void FixedUpdate()
        {
            base.FixedUpdate();

            var leftTime = rebornTargetTime - Time.time;
            // The int cast truncates, so 4.7 seconds left shows as 4.
            deadCom.LeftTime.text = ((int)leftTime).ToString();
            if (isRunning)
            {

                if (Time.time >= rebornTargetTime)
                {
                    if (hero.isDead)
                    {
                        Reborn();
                    }
                    // AddPercent records the amount applied, so a nonzero percentage is added on
                    // one tick only. OnEnd subtracts exactly that amount, or zero if it was never
                    // applied.
                    if (AddPercent == 0)
                    {
                        hero.GetComponent<EntityBattleCommonComponent>().AddPercent(para.SubDamagePercent);
                        AddPercent = para.SubDamagePercent;
                    }
        

                }
                if (Time.time > SubDamageTime)
                {
                    OnEnd();
                }
            }

         
        }

        public void Reborn()
        {
            deadCom.Visible = false;
            hero.CustomReborn(para.AddHPPercent);
            Game.Scene.GetComponent<EquipmentComponent>().InitEquipForProperty();
        }

        public override void OnEnd()
        {
            hero.GetComponent<EntityBattleCommonComponent>().SubPercent(AddPercent);
            AddPercent = 0;
            
            base.OnEnd();
        }

        public override void Dispose()
        {
            base.Dispose();
            EndAction = null;
            isRunning = false;
            para = null;
            ToEntity = null;
            rebornTargetTime = 0;
        }
    }
}
