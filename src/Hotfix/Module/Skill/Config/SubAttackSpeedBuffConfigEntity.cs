/*
 * Skill config entity holding one SubAttackSpeedBuffPara per skill level, loaded by the config's
 * Id. Awake picks the current level's entry, LevelUpAction picks it again, and GetSkillDesc
 * formats the description from it.
 */
using ETModel;

namespace ETHotfix
{
    public class SubAttackSpeedBuffConfigEntity : BaseSkillConfigEntity
    {
        public SubAttackSpeedBuffPara para;

        public SubAttackSpeedBuffPara[] paraArr;

        public override void Awake(int id)
        {
            base.Awake(id);
            this.LevelUpAction += LevelUp;
            this.paraArr = Game.Scene.GetComponent<SkillLevelConfigComponent>().GetParaArr<SubAttackSpeedBuffPara>(this.config.Id);
            this.LevelUp(this.level);
            this.LevelCount = this.paraArr.Length;
        }

        public void LevelUp(int level)
        {
            // Levels are 1-based: level 1 reads paraArr[0], and level 0 or a level above
            // paraArr.Length throws.
            this.para = paraArr[level - 1];
            this.basePara = this.para;
        }

        public override string GetSkillDesc()
        {
            return string.Format(config.Desc, para.Rate, para.SpeedRatio, para.Duration);
        }

        public override void Dispose()
        {
            base.Dispose();

            this.para = null;
            this.paraArr = null;
        }
    }
}
