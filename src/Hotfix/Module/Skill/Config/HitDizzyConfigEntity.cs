/*
 * The awake system forwards the id to Awake, which loads one HitDizzyBuffPara per level and keeps
 * the current one in para and basePara. GetSkillDesc prints the chance and the stun duration.
 * Dispose clears both references after the base dispose.
 */
using ETModel;

namespace ETHotfix
{
    [ObjectSystem]
    public class HitDizzyConfigEntityAwakeSystem : AwakeSystem<HitDizzyConfigEntity, int>
    {
        public override void Awake(HitDizzyConfigEntity self, int id)
        {
            self.Awake(id);
        }
    }

    public class HitDizzyConfigEntity : BaseSkillConfigEntity
    {
        public HitDizzyBuffPara para;

        public HitDizzyBuffPara[] paraArr;

        public override void Awake(int id)
        {
            base.Awake(id);
            this.LevelUpAction += LevelUp;
            this.paraArr = Game.Scene.GetComponent<SkillLevelConfigComponent>().GetParaArr<HitDizzyBuffPara>(this.config.Id);
            this.LevelUp(this.level);
            this.LevelCount = this.paraArr.Length;
        }

        public void LevelUp(int level)
        {
            // basePara is updated together with para, so code working through the base class sees
            // the same level's entry.
            this.para = paraArr[level - 1];
            this.basePara = this.para;
        }

        public override string GetSkillDesc()
        {
            return string.Format(config.Desc, para.Rate, para.Duration);
        }

        public override void Dispose()
        {
            base.Dispose();

            this.para = null;
            this.paraArr = null;
        }
    }
}
