/*
 * Heals a hero periodically while it goes unhit. Every TakeDamageEvent calls Stop, which pushes
 * the earliest heal time to now plus Duration. FixedUpdate, driven by its system class, then adds
 * AddHP once every secondStep seconds after that moment and reports the skill through Execute.
 * Both timers start at zero, so healing begins right after awake, until the first hit.
 */
using System;
using ETModel;
namespace ETHotfix
{
    [ObjectSystem]
    public class NoDamageAddHPComponentAwakeSystem : AwakeSystem<NoDamageAddHPComponent, BaseSkillConfigEntity>
    {
        public override void Awake(NoDamageAddHPComponent self, BaseSkillConfigEntity config)
        {
            self.Awake(config);
        }
    }

    [ObjectSystem]
    public class NoDamageAddHPComponentFixedUpdateSystem : FixedUpdateSystem<NoDamageAddHPComponent>
    {
        public override void FixedUpdate(NoDamageAddHPComponent self)
        {
            self.FixedUpdate();
        }
    }

    public class NoDamageAddHPComponent : SkillBaseComponent
    {
        public NoDamageAddHPConfigEntity _paraEntity;
        public float GetInAddHPtargetTime;
        public float lastAddHPTime;
        public override BaseSkillConfigEntity paraEntity
        {
            get
            {
                return this._paraEntity;
            }
        }
        public override void Awake(BaseSkillConfigEntity _paraEntity)
        {
            base.Awake(_paraEntity);
            this._paraEntity = (NoDamageAddHPConfigEntity)_paraEntity;
            this.entity.TakeDamageEvent += Stop;
        }
        public void FixedUpdate()
        {
            if(entity == null || entity.isDead)
            {
                return;
            }
            // Both deadlines must have passed. For example, with Duration 3, a hit at time 10
            // blocks healing until after 13 whatever lastAddHPTime says.
            if(UnityEngine.Time.time > GetInAddHPtargetTime && UnityEngine.Time.time > lastAddHPTime)
            {
                // The next heal time is fixed before the value changes, so with secondStep 1 a
                // heal at 14.2 blocks the next one until after 15.2.
                lastAddHPTime = UnityEngine.Time.time + _paraEntity.para.secondStep;
                // Reads the HP value but writes the sum into HPBase.
                int origHP = entity.numericCom[NumericType.HP];
                origHP += _paraEntity.para.AddHP;
                entity.numericCom.Set(NumericType.HPBase, origHP);
                Execute();
            }
        }
        public void Stop()
        {
            GetInAddHPtargetTime = UnityEngine.Time.time + _paraEntity.para.Duration;
        }
        public override void EnableSkillExpBar(Action<int, int, int> updateAction)
        {
            base.EnableSkillExpBar(updateAction);
            this._paraEntity.ExpUpdateAction = updateAction;
        }
        public override void Dispose()
        {
            Game.Scene.GetComponent<GlobalAreaComponent>().UnRegistMonsterDeadAction(new Action(paraEntity.AddExperience));
            _paraEntity.ExpUpdateAction = null;
            // Unhooked before entity is nulled below, since removing the handler needs the entity
            // reference.
            entity.TakeDamageEvent -= Stop;
            base.Dispose();
            this.battleCom = null;
            this.entity = null;
        }
    }
}
