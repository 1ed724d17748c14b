/*
 * The awake system forwards the id to Awake, which loads one NoDamageAddHPPara per level,
 * registers LevelUp for later level changes and applies the current level. GetSkillDesc formats
 * Duration and AddHP from the selected entry.
 */
using ETModel;

namespace ETHotfix
{
    [ObjectSystem]
    public class NoDamageAddHPConfigEntityAwakeSystem : AwakeSystem<NoDamageAddHPConfigEntity, int>
    {
        public override void Awake(NoDamageAddHPConfigEntity self, int id)
        {
            self.Awake(id);
        }
    }

    public class NoDamageAddHPConfigEntity : BaseSkillConfigEntity
    {
        public NoDamageAddHPPara para;

        public NoDamageAddHPPara[] paraArr;

        public override void Awake(int id)
        {
            base.Awake(id);
            LevelUpAction += LevelUp;
            this.paraArr = Game.Scene.GetComponent<SkillLevelConfigComponent>().GetParaArr<NoDamageAddHPPara>(this.config.Id);
            this.LevelUp(this.level);
            // LevelCount is set last and only reads paraArr, so moving it earlier would not change
            // its value.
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
            return string.Format(config.Desc, para.Duration, para.AddHP);
        }
    }
}
