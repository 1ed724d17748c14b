/*
 * Reduces a target's defence for a limited time by lowering DefenceAdd. OnInit caps the cut at the
 * target's current Defence, stores it in offset, applies it and registers with BuffComponent.
 * FixedUpdate ends the buff at expiry, and OnEnd adds offset back to DefenceAdd for a live,
 * undisposed target.
 */
using ETModel;
using UnityEngine;
using ETHotfix.HotFixPack;

namespace ETHotfix
{
    [ObjectSystem]
    public class SubDefenceBuffEntityAwakeSystem : AwakeSystem<SubDefenceBuffEntity, GameUnit, SubDefenceBuffPara>
    {
        public override void Awake(SubDefenceBuffEntity self, GameUnit to, SubDefenceBuffPara para)
        {
            self.Awake(to, para);
        }
    }

    [ObjectSystem]
    public class SubDefenceBuffEntityFixedUpdateSystem : FixedUpdateSystem<SubDefenceBuffEntity>
    {
        public override void FixedUpdate(SubDefenceBuffEntity self)
        {
            self.FixedUpdate();
        }
    }

    public class TestE
    {
    }

    public class SubDefenceBuffEntity : BuffBaseEntity
    {
        public SubDefenceBuffPara para;
        public float targetTime;
        /// <summary>
        /// Holds the amount actually taken from DefenceAdd, so the restore matches it even if
        /// Defence changes in the meantime.
        /// </summary>
        public int offset;

        public void Awake(GameUnit to, SubDefenceBuffPara para)
        {
            ToEntity = to;
            this.para = JsonHelper.Clone(para);
            offset = 0;

        }

        public override void OnInit()
        {
            base.OnInit();

            var totalDefence = ToEntity.numericCom.GetAsInt(NumericType.Defence);
            var addDefence = ToEntity.numericCom.GetAsInt(NumericType.DefenceAdd);
            offset = para.SubCount;
            // The cut is capped at the current Defence. With Defence 30 and SubCount 50, offset is
            // 30 and only 30 is taken from DefenceAdd; with Defence 80, the full 50 is taken.
            if (totalDefence < para.SubCount)
            {
                offset = totalDefence;
            }
            addDefence -= offset;
            ToEntity.numericCom.Set(NumericType.DefenceAdd, addDefence);
            targetTime = Time.time + para.Duration;
            Game.Scene.GetComponent<BuffComponent>().AddBuff(ToEntity.Id,this);
            isRunning = true;
        }

        public override void FixedUpdate()
        {
            base.FixedUpdate();
            if (isRunning && Time.time >= targetTime)
            {
                OnEnd();
            }
        }

        public override void OnEnd()
        {
            if (isRunning && ToEntity != null && ComponentHelper.IsEmptyOrDisposed(ToEntity) == false && ToEntity.isDead == false )
            {

                var addDefence = ToEntity.numericCom.GetAsInt(NumericType.DefenceAdd);
                ToEntity.numericCom.Set(NumericType.DefenceAdd, addDefence + offset);
            }

            base.OnEnd();
        }
        public override void Dispose()
        {
            base.Dispose();
            EndAction = null;
            isRunning = false;
            para = null;
            ToEntity = null;
            targetTime = 0;
        }
    }
}
