/*
 * The awake system forwards the id to Awake, which loads one HitNMonsterPara per level, registers
 * LevelUp on LevelUpAction and applies the starting level. GetSkillDesc shows the chance, the
 * number of targets and the damage for the current entry.
 */
using ETModel;
using MongoDB.Bson.IO;

namespace ETHotfix
{
    [ObjectSystem]
    public class HitNMonsterConfigEntityAwakeSystem : AwakeSystem<HitNMonsterConfigEntity, int>
    {
        public override void Awake(HitNMonsterConfigEntity self, int id)
        {
            self.Awake(id);
        }
    }

    public class HitNMonsterConfigEntity : BaseSkillConfigEntity
    {
        public HitNMonsterPara para;

        public HitNMonsterPara[] paraArr;

        private JsonWriterSettings jsonWriterSettings = new JsonWriterSettings { OutputMode = JsonOutputMode.Strict };

        public override void Awake(int id)
        {
            base.Awake(id);

            LevelUpAction += LevelUp;
            this.paraArr = Game.Scene.GetComponent<SkillLevelConfigComponent>().GetParaArr<HitNMonsterPara>(this.config.Id);
            this.LevelUp(this.level);
            this.LevelCount = this.paraArr.Length;
        }


        public void LevelUp(int level)
        {
            // Level 1 reads index 0, and any level outside 1 to paraArr.Length throws
            // IndexOutOfRangeException.
            this.para = paraArr[level - 1];
            this.basePara = this.para;
        }

        public override string GetSkillDesc()
        {
            return string.Format(config.Desc, para.Rate, para.TargetCount, para.Damage);
        }
    }
}
