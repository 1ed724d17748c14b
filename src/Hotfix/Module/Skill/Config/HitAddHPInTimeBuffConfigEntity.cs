/*
 * The awake system forwards the config id to Awake. Awake loads one HitAddHPInTimeBuffPara per
 * level, subscribes LevelUp to the base's LevelUpAction and applies the starting level.
 * GetSkillDesc then reports the chance, the duration and the total healing for the current entry.
 */
using ETModel;

namespace ETHotfix
{
    [ObjectSystem]
    public class HitAddHPInTimeBuffConfigEntityAwakeSystem : AwakeSystem<HitAddHPInTimeBuffConfigEntity, int>
    {
        public override void Awake(HitAddHPInTimeBuffConfigEntity self, int id)
        {
            self.Awake(id);
        }
    }

    public class HitAddHPInTimeBuffConfigEntity : BaseSkillConfigEntity
    {
        public HitAddHPInTimeBuffPara para;

        public HitAddHPInTimeBuffPara[] paraArr;

        public override void Awake(int id)
        {
            base.Awake(id);

            LevelUpAction += LevelUp;
            this.paraArr = Game.Scene.GetComponent<SkillLevelConfigComponent>().GetParaArr<HitAddHPInTimeBuffPara>(this.config.Id);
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
            // The third argument is the total healing over the buff. With the defaults,
            // SecondCount 5 times AddHp 2 gives 10.
            return string.Format(config.Desc, para.Rate, para.SecondCount, para.SecondCount * para.AddHp);
        }

        public override void Dispose()
        {
            base.Dispose();

            this.para = null;
            this.paraArr = null;
        }
    }
}
