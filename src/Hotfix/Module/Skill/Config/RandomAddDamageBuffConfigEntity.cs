/*
 * The awake system hands the config id to Awake, which loads the RandomAddDamageBuffPara entries
 * and selects the current level's one. GetSkillDesc shows Rate, addPercent and Duration; the last
 * two are floats.
 */
using ETModel;

namespace ETHotfix
{
    [ObjectSystem]
    public class RandomAddDamageBuffConfigEntityAwakeSystem : AwakeSystem<RandomAddDamageBuffConfigEntity, int>
    {
        public override void Awake(RandomAddDamageBuffConfigEntity self, int id)
        {
            self.Awake(id);
        }
    }

    public class RandomAddDamageBuffConfigEntity : BaseSkillConfigEntity
    {
        public RandomAddDamageBuffPara para;

        public RandomAddDamageBuffPara[] paraArr;

        public override void Awake(int id)
        {
            base.Awake(id);
            LevelUpAction += LevelUp;
            this.paraArr = Game.Scene.GetComponent<SkillLevelConfigComponent>().GetParaArr<RandomAddDamageBuffPara>(this.config.Id);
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
            // Float values print with their fractions, so an addPercent of 50 shows as 50 but 12.5
            // shows as 12.5.
            return string.Format(config.Desc, para.Rate, para.addPercent, para.Duration);
        }

        public override void Dispose()
        {
            base.Dispose();

            this.para = null;
            this.paraArr = null;
        }
    }
}
