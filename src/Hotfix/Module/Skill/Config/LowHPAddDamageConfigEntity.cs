/*
 * The awake system forwards the id to Awake, which loads one LowHPAddDamageBuffPara per level and
 * keeps the current one in para and basePara. GetSkillDesc shows the HP threshold and the added
 * damage percentage.
 */
using ETModel;

namespace ETHotfix
{
    [ObjectSystem]
    public class LowHPAddDamageConfigEntityAwakeSystem : AwakeSystem<LowHPAddDamageConfigEntity, int>
    {
        public override void Awake(LowHPAddDamageConfigEntity self, int id)
        {
            self.Awake(id);
        }
    }

    public class LowHPAddDamageConfigEntity : BaseSkillConfigEntity
    {
        public LowHPAddDamageBuffPara para;

        public LowHPAddDamageBuffPara[] paraArr;

        public override void Awake(int id)
        {
            base.Awake(id);
            LevelUpAction += LevelUp;
            this.paraArr = Game.Scene.GetComponent<SkillLevelConfigComponent>().GetParaArr<LowHPAddDamageBuffPara>(this.config.Id);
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
            // Both fields lack initializers, so a level entry that omits them formats as 0.
            return string.Format(config.Desc, para.LowHPLine, para.AddDamagePercent);
        }

        public override void Dispose()
        {
            base.Dispose();

            this.para = null;
            this.paraArr = null;
        }
    }
}
