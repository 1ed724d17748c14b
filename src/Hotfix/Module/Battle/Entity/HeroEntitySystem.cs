/*
 * Adds and removes hero skills by building type names from the configured skill name:
 * ETHotfix.<SkillName>Component for the behavior and ETHotfix.<SkillName>ConfigEntity for its
 * parameters. The hero's HeroSkillComponent keeps the skills. Restoring from a save looks up the
 * skill's resource config by id, builds the config entity, applies the saved info and then adds
 * it.
 */
using System;
using ETModel;

namespace ETHotfix
{
    /// <summary>
    /// 英雄技能的添加与移除：技能配置表的SkillName对应 "<SkillName>Component" 与 "<SkillName>ConfigEntity"
    /// </summary>
    public static class HeroEntitySystem
    {
        /// <summary>
        /// 由技能配置实体得到技能组件的类型
        /// </summary>
        public static Type GetSkillComponentType(BaseSkillConfigEntity paraEntity)
        {
            // Type.GetType with no assembly name searches only the calling assembly and mscorlib,
            // and returns null when no type has that name.
            return Type.GetType("ETHotfix." + paraEntity.config.SkillName + "Component");
        }

        /// <summary>
        /// 添加天赋技能（技能栏）
        /// </summary>
        public static bool AddSkill(HeroEntity hero, BaseSkillConfigEntity paraEntity)
        {
            return hero.GetComponent<HeroSkillComponent>().AddSkill(GetSkillComponentType(paraEntity), paraEntity);
        }

        /// <summary>
        /// 移除天赋技能
        /// </summary>
        public static void RemoveSkill(HeroEntity hero, BaseSkillConfigEntity paraEntity)
        {
            hero.GetComponent<HeroSkillComponent>().RemoveSkill(GetSkillComponentType(paraEntity));
        }

        /// <summary>
        /// 根据存档的技能信息(Id、等级、经验)重建技能并添加
        /// </summary>
        public static bool AddSkillByInfo(HeroEntity hero, SkillDataInfo info)
        {
            var skillRes = (SkillResConfig)Game.Scene.GetComponent<ConfigComponent>().Get(typeof(SkillResConfig), info.SkillId);
            Type configType = Type.GetType("ETHotfix." + skillRes.SkillName + "ConfigEntity");
            // The skill id is passed as the entity's awake argument.
            var paraEntity = (BaseSkillConfigEntity)ComponentFactory.CreateEntity<int>(configType, info.SkillId);
            paraEntity.SetSkillInfo(info);
            if (!AddSkill(hero, paraEntity))
            {
                // The entity created here is disposed when the hero's skill component rejects it.
                paraEntity.Dispose();
                return false;
            }
            return true;
        }

        /// <summary>
        /// 添加装备技能
        /// </summary>
        public static void AddEquipSkill(HeroEntity hero, BaseSkillConfigEntity paraEntity)
        {
            hero.GetComponent<HeroSkillComponent>().AddEquipSkill(GetSkillComponentType(paraEntity), paraEntity);
        }
    }
}
