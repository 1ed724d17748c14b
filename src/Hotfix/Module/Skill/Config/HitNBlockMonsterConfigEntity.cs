/*
 * The awake system passes the id to Awake, which fetches the HitNBlockMonsterPara array for this
 * config id and selects the entry for the current level. GetSkillDesc formats Rate, Distance and
 * Damage from that entry, and Dispose drops both references.
 */
using ETModel;

namespace ETHotfix
{
    [ObjectSystem]
    public class HitNBlockMonsterConfigEntityAwakeSystem : AwakeSystem<HitNBlockMonsterConfigEntity, int>
    {
        public override void Awake(HitNBlockMonsterConfigEntity self, int id)
        {
            self.Awake(id);
        }
    }

    public class HitNBlockMonsterConfigEntity : BaseSkillConfigEntity
    {
        public HitNBlockMonsterPara para;

        public HitNBlockMonsterPara[] paraArr;

        public override void Awake(int id)
        {
            base.Awake(id);

            LevelUpAction += LevelUp;
            this.paraArr = Game.Scene.GetComponent<SkillLevelConfigComponent>().GetParaArr<HitNBlockMonsterPara>(this.config.Id);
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
            // With a default-constructed entry this formats 30, 2 and 50.
            return string.Format(config.Desc, para.Rate, para.Distance, para.Damage);
        }

        public override void Dispose()
        {
            base.Dispose();

            this.para = null;
            this.paraArr = null;
        }
    }
}
