/*
 * The awake system forwards the id to Awake, which loads one HitAddPropertyRandomBuffPara per
 * level and selects the current entry. GetSkillDesc formats the widest description in this group,
 * with seven values covering chance, four stat bonuses, duration and stack count.
 */
using ETModel;

namespace ETHotfix
{
    [ObjectSystem]
    public class HitAddPropertyRandomBuffConfigEntityAwakeSystem : AwakeSystem<HitAddPropertyRandomBuffConfigEntity, int>
    {
        public override void Awake(HitAddPropertyRandomBuffConfigEntity self, int id)
        {
            self.Awake(id);
        }
    }

    public class HitAddPropertyRandomBuffConfigEntity : BaseSkillConfigEntity
    {
        public HitAddPropertyRandomBuffPara para;

        public HitAddPropertyRandomBuffPara[] paraArr;

        public override void Awake(int id)
        {
            base.Awake(id);

            LevelUpAction += LevelUp;
            this.paraArr = Game.Scene.GetComponent<SkillLevelConfigComponent>().GetParaArr<HitAddPropertyRandomBuffPara>(this.config.Id);
            this.LevelUp(this.level);
            this.LevelCount = this.paraArr.Length;
        }

        public void LevelUp(int level)
        {
            this.para = paraArr[level - 1];
            this.basePara = this.para;
        }

        public override string GetSkillDesc()
        {
            // The seven arguments fill Desc placeholders 0 to 6 in this order: Rate, Damage,
            // AttackSpeed, CriticalPercent, CriticalDamage, Duration, MaxCount.
            return string.Format(config.Desc, para.Rate, para.Damage, para.AttackSpeed, para.CriticalPercent,
                para.CriticalDamage,
                para.Duration, para.MaxCount);
        }

        public override void Dispose()
        {
            base.Dispose();

            this.para = null;
            this.paraArr = null;
        }
    }
}
