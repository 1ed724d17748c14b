/*
 * The awake system forwards the id to Awake, which loads one RebornBuffPara per level and selects
 * the entry for the current level. GetSkillDesc passes five values, covering the revive duration
 * and HP, a damage reduction window and percentage, and the cooldown.
 */
using ETModel;

namespace ETHotfix
{
    [ObjectSystem]
    public class RebornBuffConfigEntityAwakeSystem : AwakeSystem<RebornBuffConfigEntity, int>
    {
        public override void Awake(RebornBuffConfigEntity self, int id)
        {
            self.Awake(id);
        }
    }

    public class RebornBuffConfigEntity : BaseSkillConfigEntity
    {
        public RebornBuffPara para;

        public RebornBuffPara[] paraArr;

        public override void Awake(int id)
        {
            base.Awake(id);
            LevelUpAction += LevelUp;
            this.paraArr = Game.Scene.GetComponent<SkillLevelConfigComponent>().GetParaArr<RebornBuffPara>(this.config.Id);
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
            // Arguments fill placeholders 0 to 4 in this order: Duration, AddHPPercent,
            // SubDamageDuration, SubDamagePercent, CD.
            return string.Format(config.Desc, para.Duration, para.AddHPPercent, para.SubDamageDuration,
                para.SubDamagePercent, para.CD);
        }
    }
}
