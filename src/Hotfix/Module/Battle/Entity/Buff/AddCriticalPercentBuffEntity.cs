/*
 * This is a timed buff that raises the target's CriticalHitPercentAdd by para.CriticalPercent and
 * lowers it again when it ends. The two ObjectSystem classes forward the framework's Awake and
 * fixed-step update to the entity. Awake only stores the target and a parameter copy. OnInit
 * applies the bonus, sets the end time and registers with BuffComponent. FixedUpdate ends the buff
 * once Time.time reaches targetTime.
 */
using UnityEngine;
using ETModel;

namespace ETHotfix
{
    [ETModel.ObjectSystem]
    public class AddCriticalPercentBuffEntityAwakeSystem : AwakeSystem<AddCriticalPercentBuffEntity, GameUnit, AddCriticalPercentBuffPara>
    {
        public override void Awake(AddCriticalPercentBuffEntity self, GameUnit to, AddCriticalPercentBuffPara para)
        {
            self.Awake(to, para);
        }
    }

    [ETModel.ObjectSystem]
    public class AddCriticalPercentBuffEntityFixedUpdateSystem : FixedUpdateSystem<AddCriticalPercentBuffEntity>
    {
        public override void FixedUpdate(AddCriticalPercentBuffEntity self)
        {
            self.FixedUpdate();
        }
    }

    public class AddCriticalPercentBuffEntity : BuffBaseEntity
    {
        public AddCriticalPercentBuffPara para;
        public float targetTime;

        public void Awake(GameUnit to, AddCriticalPercentBuffPara para)
        {
            this.ToEntity = to;
            // The buff keeps the copy made by JsonHelper.Clone rather than the caller's object.
            this.para = JsonHelper.Clone<AddCriticalPercentBuffPara>(para);
        }

        public override void OnInit()
        {
            base.OnInit();
            targetTime = 0;
            targetTime = Time.time + para.Duration;
            isRunning = true;
            var CriticalPercent = ToEntity.numericCom[NumericType.CriticalHitPercentAdd];
            CriticalPercent += para.CriticalPercent;
            ToEntity.numericCom.Set(NumericType.CriticalHitPercentAdd, CriticalPercent);
            Game.Scene.GetComponent<BuffComponent>().AddBuff(ToEntity.Id, this);
        }

        public override void FixedUpdate()
        {
            base.FixedUpdate();
            if (isRunning && Time.time >= targetTime)
            {
                this.OnEnd();
            }
        }

        /// <summary>
        /// The bonus is removed only while the buff is running and the target exists, is not
        /// disposed and is not dead. This check must come before base.OnEnd, which clears isRunning
        /// and disposes the buff.
        /// </summary>
        public override void OnEnd()
        {
            if (isRunning && ToEntity != null && !ToEntity.IsEmptyOrDisposed() && !ToEntity.isDead)
            {
                var CriticalPercent = ToEntity.numericCom.GetAsInt(NumericType.CriticalHitPercentAdd);
                CriticalPercent -= para.CriticalPercent;
                ToEntity.numericCom.Set(NumericType.CriticalHitPercentAdd, CriticalPercent);
            }
            base.OnEnd();
        }

        public override void Dispose()
        {
            base.Dispose();
            EndAction = null;
            this.isRunning = false;
            this.para = null;
            this.ToEntity = null;
            targetTime = 0;
        }
    }
}
