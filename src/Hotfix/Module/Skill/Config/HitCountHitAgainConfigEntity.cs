/*
 * The awake system hands the id to Awake, which loads the per-level HitCountHitAgainPara array
 * from SkillLevelConfigComponent by config id. Awake then selects the entry for the current level
 * and stores the level count. GetSkillDesc shows only MaxAttackCount.
 */
using ETModel;

namespace ETHotfix
{
    [ObjectSystem]
    public class HitCountHitAgainConfigEntityAwakeSystem : AwakeSystem<HitCountHitAgainConfigEntity, int>
    {
        public override void Awake(HitCountHitAgainConfigEntity self, int id)
        {
            self.Awake(id);
        }
    }

    public class HitCountHitAgainConfigEntity : BaseSkillConfigEntity
    {
        public HitCountHitAgainPara para;

        public HitCountHitAgainPara[] paraArr;

        public override void Awake(int id)
        {
            base.Awake(id);
            // Registering LevelUp on the base's LevelUpAction lets later level changes reselect
            // para. The direct call two lines below handles the starting level.
            LevelUpAction += LevelUp;
            this.paraArr = Game.Scene.GetComponent<SkillLevelConfigComponent>().GetParaArr<HitCountHitAgainPara>(this.config.Id);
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
            return string.Format(config.Desc, para.MaxAttackCount);
        }

        public override void Dispose()
        {
            base.Dispose();

            this.para = null;
            this.paraArr = null;
        }
    }
}
