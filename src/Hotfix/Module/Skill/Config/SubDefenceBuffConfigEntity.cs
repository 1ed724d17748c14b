/*
 * Uses the same per-level parameter scheme with SubDefenceBuffPara: the awake system forwards the
 * id to Awake, which loads the table, selects the current level and hooks LevelUp onto
 * LevelUpAction.
 */
using ETModel;

namespace ETHotfix
{
    [ObjectSystem]
    public class SubDefenceBuffConfigEntityAwakeSystem : AwakeSystem<SubDefenceBuffConfigEntity, int>
    {
        public override void Awake(SubDefenceBuffConfigEntity self, int id)
        {
            self.Awake(id);
        }
    }

    public class SubDefenceBuffConfigEntity : BaseSkillConfigEntity
    {
        public SubDefenceBuffPara para;

        public SubDefenceBuffPara[] paraArr;

        public override void Awake(int id)
        {
            base.Awake(id);
            this.LevelUpAction += LevelUp;
            // The table must be loaded before the LevelUp call below, which indexes paraArr.
            this.paraArr = Game.Scene.GetComponent<SkillLevelConfigComponent>().GetParaArr<SubDefenceBuffPara>(this.config.Id);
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
            // The Desc placeholders {0}, {1} and {2} take Rate, SubCount and Duration in that
            // order.
            return string.Format(config.Desc, para.Rate, para.SubCount, para.Duration);
        }

        public override void Dispose()
        {
            base.Dispose();

            this.para = null;
            this.paraArr = null;
        }
    }
}
