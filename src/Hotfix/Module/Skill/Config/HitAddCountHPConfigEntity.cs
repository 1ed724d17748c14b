/*
 * Keeps the per-level parameters for a skill whose description shows MaxAttackCount and AddHP.
 * Awake loads one HitAddCountHPPara per level, and LevelUp selects the entry for the current
 * level. GetSkillDesc formats the skill text from that entry.
 */
namespace ETHotfix
{
    public class HitAddCountHPConfigEntity : BaseSkillConfigEntity
    {
        public HitAddCountHPPara para;

        public HitAddCountHPPara[] paraArr;

        public override void Awake(int id)
        {
            base.Awake(id);

            LevelUpAction += LevelUp;
            // The array has to be assigned before the LevelUp call below, because LevelUp indexes
            // it.
            this.paraArr = Game.Scene.GetComponent<SkillLevelConfigComponent>().GetParaArr<HitAddCountHPPara>(this.config.Id);
            this.LevelUp(this.level);
            this.LevelCount = this.paraArr.Length;
        }

        public void LevelUp(int level)
        {
            // Levels are 1-based, so level 1 reads paraArr[0]; a level of 0 or above
            // paraArr.Length throws IndexOutOfRangeException.
            this.para = paraArr[level - 1];
            this.basePara = this.para;
        }

        public override string GetSkillDesc()
        {
            return string.Format(config.Desc, para.MaxAttackCount, para.AddHP);
        }

        public override void Dispose()
        {
            base.Dispose();

             this.para = null;
            this.paraArr = null;
        }
    }
}
