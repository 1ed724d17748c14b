/*
 * Each attack may give the owner one extra timed buff, picked at random from four kinds, up to a
 * cap on how many run at once. AddProperty checks the cap and a percentage roll. AddRandomBuff
 * builds the chosen buff from the shared para and records it in buffList, and each buff's
 * EndAction removes it again. Dispose ends whatever buffs remain.
 */
using System.Collections.Generic;
using ETModel;

namespace ETHotfix
{
    [ObjectSystem]
    public class HitAddPropertyRandomBuffComponentAwakeSystem : AwakeSystem<HitAddPropertyRandomBuffComponent, BaseSkillConfigEntity>
    {
        public override void Awake(HitAddPropertyRandomBuffComponent self, BaseSkillConfigEntity config)
        {
            self.Awake(config);
        }
    }
    /// <summary>
    /// [主动攻击时]
    /// 每次攻击有概率给自身随机加上一种独立加成
    /// 1.额外造成1次攻击
    /// 2.攻击速度加成，
    /// 3.攻击时会增加暴击判定，
    /// 4.暴伤加成，
    /// </summary>
    public class HitAddPropertyRandomBuffComponent : SkillBaseComponent
    {
        public HitAddPropertyRandomBuffConfigEntity _paraEntity;
        /// <summary>
        /// Live buffs granted by this component; MaxCount limits its Count.
        /// </summary>
        public List<BuffBaseEntity> buffList;

        public override BaseSkillConfigEntity paraEntity
        {
            get
            {
                return _paraEntity;
            }
        }
        public override void Awake(BaseSkillConfigEntity _paraEntity)
        {
            base.Awake(_paraEntity);
            this._paraEntity = (HitAddPropertyRandomBuffConfigEntity)_paraEntity;
            attackCom.AttackAction += AddProperty;
            buffList = new List<BuffBaseEntity>();
        }
        //增加属性
        public void AddProperty()
        {
            // With MaxCount 2 and two buffs still running, attacks add nothing until one of them
            // ends.
            if(buffList.Count >= _paraEntity.para.MaxCount)
            {
                return;
            }

            // A roll at or above Rate stops here, so Rate 25 passes rolls 0 through 24.
            if (_paraEntity.para.Rate <= RandomHelper.RandomNumber(0,100))
            {
                return;
            }

            // Values 0 to 3 each select one buff type below.
            int rand = RandomHelper.RandomNumber(0, 4);
            if(rand == 0)
            {
                //额外造成1次攻击
                AddRandomBuff<RandomFixedDamageBuffEntity>();
            }
            else if (rand == 1)
            {
                //攻击速度加成
                AddRandomBuff<RandomAttackSpeedBuffEntity>();
            }
            else if (rand == 2)
            {
                //攻击时会增加暴击判定
                AddRandomBuff<RandomCriticalPercentBuffEntity>();
            }
            else if (rand == 3)
            {
                //暴伤加成
                AddRandomBuff<RandomCriticalDamageBuffEntity>();
            }
            Execute();
        }
        public void AddRandomBuff<T>() where T : BuffBaseEntity
        {
            T buff = ComponentFactory.Create<T, GameUnit, HitAddPropertyRandomBuffPara>(entity, _paraEntity.para);
            buff.OnInit();
            // The lambda captures this particular buff, so its end removes exactly that entry from
            // buffList.
            buff.EndAction = () =>
            {
                BuffEndAction(buff);
            };
            buffList.Add(buff);
        }
        public void BuffEndAction(BuffBaseEntity buff)
        {
            buffList.Remove(buff);
        }
        public override void EnableSkillExpBar(System.Action<int, int, int> updateAction)
        {
            base.EnableSkillExpBar(updateAction);
            this._paraEntity.ExpUpdateAction = updateAction;
        }

        public override void Dispose()
        {
            Game.Scene.GetComponent<GlobalAreaComponent>().UnRegistMonsterDeadAction(paraEntity.AddExperience);
            _paraEntity.ExpUpdateAction = null;
            attackCom.AttackAction -= AddProperty;
            base.Dispose();
            entity = null;
            attackCom = null;
            // Counting down keeps the remaining indices valid if OnEnd fires EndAction, which
            // removes that buff from the list during the loop.
            for (int i = buffList.Count - 1; i >= 0; i--)
            {
                buffList[i].OnEnd();
            }
            buffList.Clear();
            buffList = null;
        }
    }
}
