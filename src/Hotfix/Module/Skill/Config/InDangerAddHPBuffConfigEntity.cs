/*
 * The awake system hands the id to Awake, which loads one InDangerAddHPInTimeBuffPara per level
 * and applies the starting level. GetSkillDesc reports a whole-number HP threshold, the duration,
 * the total healing and the cooldown.
 */
using ETModel;

namespace ETHotfix
{
    [ObjectSystem]
    public class InDangerAddHPBuffConfigEntityAwakeSystem : AwakeSystem<InDangerAddHPBuffConfigEntity, int>
    {
        public override void Awake(InDangerAddHPBuffConfigEntity self, int id)
        {
            self.Awake(id);
        }
    }

    public class InDangerAddHPBuffConfigEntity : BaseSkillConfigEntity
    {
        public InDangerAddHPInTimeBuffPara para;

        public InDangerAddHPInTimeBuffPara[] paraArr;

        public override void Awake(int id)
        {
            base.Awake(id);
            LevelUpAction += LevelUp;
            this.paraArr = Game.Scene.GetComponent<SkillLevelConfigComponent>().GetParaArr<InDangerAddHPInTimeBuffPara>(this.config.Id);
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
            // The (int) cast drops the fraction of HPPercent, so 30.7 shows as 30. The third value
            // is total healing: Duration 5 times AddHP 2 gives 10 with the defaults.
            return string.Format(config.Desc, (int) para.HPPercent, para.Duration, para.Duration * para.AddHP, para.CD);
        }
    }
}
