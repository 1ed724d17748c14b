/*
 * The awake system hands the config id to Awake, which loads one KillPrizeHPPara per level,
 * registers LevelUp on LevelUpAction and selects the current entry. GetSkillDesc shows MaxCount
 * and AddHP from it.
 */
using ETModel;

namespace ETHotfix
{
    [ObjectSystem]
    public class KillPrizeHPConfigEntityAwakeSystem : AwakeSystem<KillPrizeHPConfigEntity, int>
    {
        public override void Awake(KillPrizeHPConfigEntity self, int id)
        {
            self.Awake(id);
        }
    }

    public class KillPrizeHPConfigEntity : BaseSkillConfigEntity
    {
        public KillPrizeHPPara para;

        public KillPrizeHPPara[] paraArr;

        public override void Awake(int id)
        {
            base.Awake(id);
            LevelUpAction += LevelUp;
            this.paraArr = Game.Scene.GetComponent<SkillLevelConfigComponent>().GetParaArr<KillPrizeHPPara>(this.config.Id);
            this.LevelUp(this.level);
            // LevelCount comes from the loaded array, so adding a level entry to the config raises
            // it without code changes.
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
            return string.Format(config.Desc, para.MaxCount, para.AddHP);
        }
    }
}
