/*
 * Base for skill config entities. Awake loads the SkillResConfig row and starts at level 1 with 0
 * experience. Experience is cumulative: the threshold for a level is MaxExp in SkillMaxExpConfig
 * row 1000 + level. SetLevel, SetSkillInfo and AddExperience change the level and raise
 * LevelUpAction, which subclasses use to swap their per-level parameters. ExpUpdateAction reports
 * experience progress.
 */
using System;
using ETModel;
using MongoDB.Bson.Serialization.Attributes;
using UnityEngine;

namespace ETHotfix
{
    public class BaseSkillConfigEntity:Entity
    {
        public  BaseSkillPara basePara;
        public int LevelCount;
        public SkillResConfig config;
        public int level;
        public int Experience;
        public int maxExperience
        {
            get { return GetExpByLevel(level); }
        }

        

        public string SkillLevelName
        {
            get { return config.DisplayName + " Lv." + level; }
        }

        public ConfigComponent configCom;

        public Action<int, int, int> ExpUpdateAction;
        public Action<int> LevelUpAction;
        public virtual void Awake(int Id)
        {
            configCom = Game.Scene.GetComponent<ConfigComponent>();
            config = (SkillResConfig)configCom.Get(typeof(SkillResConfig),Id);
            level = 1;
            Experience = 0;
        }

        public virtual bool CheckHeroSkillExist(HeroEntity entity)
        {
           return entity.GetComponent<HeroSkillComponent>().CheckSkill(config.Id);
        }

        /// <summary>
        /// 角色技能修改
        /// </summary>
        /// <param name="info"></param>
        public void SetSkillInfo(SkillDataInfo info)
        {
            level = info.Level;
            Experience = info.Exp;
            LevelUpAction?.Invoke(level);
            
        }

        /// <summary>
        /// 直接确定技能升级级数
        /// </summary>
        /// <param name="level"></param>
        public void SetLevel(int level)
        {
            this.level = level;
            // From level 2 up, Experience is set to the previous level's threshold. E.g.
            // SetLevel(3) takes MaxExp of row 1002, the start of level 3.
            if (level == 1)
            {
                Experience = 0;
            }
            else
            {
                Experience = GetExpByLevel(level - 1);
            }
            
            LevelUpAction?.Invoke(level);
        }

     

        /// <summary>
        /// 从技能最大经验表里获取技能等级对应的经验值
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        public int GetExpByLevel(int level)
        {
            // Level 3 reads row 1003.
            return ((SkillMaxExpConfig)configCom.Get(typeof(SkillMaxExpConfig), 1000 + level)).MaxExp;
        }

        /// <summary>
        /// 匹配一次增加经验值
        /// </summary>
        public void AddExperience()
        {
            // Stops at LevelCount. The level rises when the next point reaches the current
            // threshold: at level 1 with threshold 5 and Experience 4, the skill becomes level 2
            // with Experience 5. ExpUpdateAction then reports level 2's threshold.
            if (level >= LevelCount)
                return;
            if (Experience+1 >= maxExperience)
            {
                level++;
                LevelUpAction?.Invoke(level);
                Log.Debug("技能升级:"+level);
               Game.Scene.GetComponent<BattleComponent>().ShowSkillLevelUpTip(this);
            }
            
            Experience++;
            ExpUpdateAction?.Invoke(level,Experience,maxExperience);

        }

        public virtual string GetSkillDesc()
        {
            return "";
        }
        
        public override void Dispose()
        {
            base.Dispose();
            config = null;
            ExpUpdateAction = null;
        }
    }
}
