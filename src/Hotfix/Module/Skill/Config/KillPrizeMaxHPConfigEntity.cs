/*
 * The awake system forwards the id to Awake, which loads one KillPrizeMaxHPPara per level and
 * picks the entry for the current level. GetSkillDesc formats MaxCount followed by the Min to Max
 * range, and Dispose clears both references.
 */
using ETModel;

namespace ETHotfix
{
    [ObjectSystem]
    public class KillPrizeMaxHPConfigEntityAwakeSystem : AwakeSystem<KillPrizeMaxHPConfigEntity, int>
    {
        public override void Awake(KillPrizeMaxHPConfigEntity self, int id)
        {
            self.Awake(id);
        }
    }

    public class KillPrizeMaxHPConfigEntity : BaseSkillConfigEntity
    {
        public KillPrizeMaxHPPara para;

        public KillPrizeMaxHPPara[] paraArr;

        public override void Awake(int id)
        {
            base.Awake(id);

            LevelUpAction += LevelUp;
            this.paraArr = Game.Scene.GetComponent<SkillLevelConfigComponent>().GetParaArr<KillPrizeMaxHPPara>(this.config.Id);
            this.LevelUp(this.level);
            this.LevelCount = this.paraArr.Length;
        }

        public void LevelUp(int level)
        {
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
            // All three fields default to 0, so an unset level entry displays 0, 0, 0.
            return string.Format(config.Desc, para.MaxCount, para.Min, para.Max);
        }
    }
}
