/*
 * The awake system hands the config id to Awake, which loads one HitAddPercentDamagePara per level
 * and picks the current one. LevelUp is registered on LevelUpAction, so later level changes swap
 * para and basePara together. GetSkillDesc shows Damage, CD and MinDamage.
 */
using ETModel;

namespace ETHotfix
{
    [ObjectSystem]
    public class HitAddPercentDamageConfigEntityAwakeSystem : AwakeSystem<HitAddPercentDamageConfigEntity, int>
    {
        public override void Awake(HitAddPercentDamageConfigEntity self, int id)
        {
            self.Awake(id);
        }
    }

    public class HitAddPercentDamageConfigEntity : BaseSkillConfigEntity
    {
        public HitAddPercentDamagePara para;

        public HitAddPercentDamagePara[] paraArr;

        public override void Awake(int id)
        {
            base.Awake(id);

            LevelUpAction += LevelUp;
            this.paraArr = Game.Scene.GetComponent<SkillLevelConfigComponent>().GetParaArr<HitAddPercentDamagePara>(this.config.Id);
            this.LevelUp(this.level);
            this.LevelCount = this.paraArr.Length;
        }

        public void LevelUp(int level)
        {
            // para is the same object as the array entry, not a copy, so any change made through
            // para stays in paraArr.
            this.para = paraArr[level - 1];
            this.basePara = this.para;
        }

        public override void Dispose()
        {
            base.Dispose();

            this.para = null;
            this.paraArr = null;
        }

        public override string GetSkillDesc()
        {
            return string.Format(config.Desc, para.Damage, para.CD, para.MinDamage);
        }
    }
}
