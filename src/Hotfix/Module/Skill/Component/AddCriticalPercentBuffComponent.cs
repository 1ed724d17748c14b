/*
 * Gives the hero a skill that, on an attack, creates an AddCriticalPercentBuffEntity from the
 * config para if no buff is live and no cooldown is running. The awake system hands the config
 * entity to Awake, which subscribes AddCriticalBuff to attackCom.AttackAction. The buff's
 * EndAction calls BuffEndAction, which clears the buff and starts a cooldown of para.CD seconds.
 * FixedUpdate ends the cooldown once Time.time reaches targetTime. Dispose unsubscribes and drops
 * references.
 */
using ETModel;
using UnityEngine;


//加入暴击
namespace ETHotfix
{
    [ObjectSystem]
    public class AddCriticalPercentBuffComponentAwakeSystem : AwakeSystem<AddCriticalPercentBuffComponent, BaseSkillConfigEntity>
    {
        public override void Awake(AddCriticalPercentBuffComponent self, BaseSkillConfigEntity paraEntity)
        {
            self.Awake(paraEntity);
        }
    }

    [ObjectSystem]
    public class AddCriticalPercentBuffComponentFixedUpdateSystem : FixedUpdateSystem<AddCriticalPercentBuffComponent>
    {
        public override void FixedUpdate(AddCriticalPercentBuffComponent self)
        {
            self.FixedUpdate();
        }
    }

    public class AddCriticalPercentBuffComponent : SkillBaseComponent
    {
        public AddCriticalPercentBuffConfigEntity _paraEntity;
        


        public override BaseSkillConfigEntity paraEntity => _paraEntity;

        /// <summary>
        /// buff耗尽临死前的回调
        /// </summary>
        public AddCriticalPercentBuffEntity buff;
        public bool isCD = false;
        public float targetTime;

        public override void Awake(BaseSkillConfigEntity _paraEntity)
        {
            base.Awake(_paraEntity);
            // The cast requires the config entity passed in to be an
            // AddCriticalPercentBuffConfigEntity.
            this._paraEntity = (AddCriticalPercentBuffConfigEntity)_paraEntity;
            attackCom.AttackAction += this.AddCriticalBuff;
        }

        public void FixedUpdate()
        {
            // For example, with CD 5 and a buff ending at time 10.0, targetTime becomes 15.0, and
            // the first fixed step at or after 15.0 clears isCD.
            if (isCD && Time.time >= targetTime)
            {
                isCD = false;
            }
        }
        public void AddCriticalBuff()
        {
            if (isCD)
            {
                return;
            }
            // A buff disposed without its EndAction firing leaves a stale reference. It is treated
            // as gone, so a new buff can start.
            if (buff != null && buff.IsDisposed)
            {
                buff = null;
            }
            if(buff !=null && !buff.IsDisposed)
            {
                return;
            }
            buff =
               ComponentFactory.Create<AddCriticalPercentBuffEntity, GameUnit, AddCriticalPercentBuffPara>(entity, this._paraEntity.para);
            // Execute runs only when a new buff is created, not on attacks that are blocked.
            buff.OnInit();
            buff.EndAction = this.BuffEndAction;
            this.Execute();
        }

        public void BuffEndAction()
        {
            buff = null;
            targetTime = Time.time + _paraEntity.para.CD;
            isCD = true;
        }

        public override void EnableSkillExpBar(System.Action<int, int, int> updateAction)
        {
            base.EnableSkillExpBar(updateAction);
            // Hands the experience-bar callback to the config entity. Dispose sets it back to
            // null.
            this._paraEntity.ExpUpdateAction = updateAction;
        }

        

        public override void Dispose()
        {
            Game.Scene.GetComponent<GlobalAreaComponent>().UnRegistMonsterDeadAction(paraEntity.AddExperience);
            this._paraEntity.ExpUpdateAction = null;
            // Unsubscribes before base.Dispose and before attackCom is nulled, while the reference
            // is still valid.
            this.attackCom.AttackAction -= this.AddCriticalBuff;
            base.Dispose();
            entity = null;
            attackCom = null;
            buff = null;
        }
    }

}
