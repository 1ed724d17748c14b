/*
 * The awake system forwards the id to Awake, which loads the KillPrizeGoldPara array for this
 * config id and selects the current level's entry. GetSkillDesc prints that entry's Min and Max as
 * the reward range.
 */
using ETModel;

namespace ETHotfix
{
    [ObjectSystem]
    public class KillPrizeGoldConfigEntityAwakeSystem : AwakeSystem<KillPrizeGoldConfigEntity, int>
    {
        public override void Awake(KillPrizeGoldConfigEntity self, int id)
        {
            self.Awake(id);
        }
    }

    public class KillPrizeGoldConfigEntity : BaseSkillConfigEntity
    {
        public KillPrizeGoldPara para;

        public KillPrizeGoldPara[] paraArr;

        public override void Awake(int id)
        {
            base.Awake(id);
            LevelUpAction += LevelUp;
            this.paraArr = Game.Scene.GetComponent<SkillLevelConfigComponent>().GetParaArr<KillPrizeGoldPara>(this.config.Id);
            this.LevelUp(this.level);
            this.LevelCount = this.paraArr.Length;
        }

        public void LevelUp(int level)
        {
            // This must stay after paraArr is assigned. Level 0 would index -1 and throw.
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
            // Min and Max have no initializers, so an entry that never sets them formats both as
            // 0.
            return string.Format(config.Desc, para.Min, para.Max);
        }
    }
}
