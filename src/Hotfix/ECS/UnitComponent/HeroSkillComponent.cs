/*
 * Tracks the hero's skill components in two type-keyed dictionaries, one for learned skills and
 * one for equipment skills. It keeps the main panel's five skill buttons in step with the learned
 * ones. AddSkill and AddEquipSkill create a component through ComponentFactory, attach it to the
 * hero and record it, refusing any type already present in either dictionary. UpdateSkillBoard
 * fills the buttons in dictionary enumeration order. The selected skill drives the level,
 * description and experience bar, and the skill then pushes changes back through UpdateSkillExp.
 */
using ETModel;
using ETHotfix.HotFixPack;
using FairyGUI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ETHotfix
{
    [ObjectSystem]
    public class HeroSkillComponentAwakeSystem : AwakeSystem<HeroSkillComponent>
    {
        public override void Awake(HeroSkillComponent self)
        {
            self.Awake();
        }
    }

    public class HeroSkillComponent : Component
    {
        public HeroEntity entity;
        public ConfigComponent configCom;

        public Dictionary<Type, SkillBaseComponent> skillComDict;    //存储单位的技能实体
        public Dictionary<Type, SkillBaseComponent> equipSkillDict;  //存储单位的装备技能实体

        public FUIMainPanel mainPanel;
        public FUIEquipmentItem[] SkillBtnArr;

        public SkillBaseComponent currentSelectSkill;

        public void Awake()
        {
            configCom = Game.Scene.GetComponent<ConfigComponent>();
            entity = GetParent<HeroEntity>();
            skillComDict = new Dictionary<Type, SkillBaseComponent>();
            equipSkillDict = new Dictionary<Type, SkillBaseComponent>();

            mainPanel = (FUIMainPanel)Game.Scene.GetComponent<FUIComponent>().Get("MainPanel");
            // Redraws the board whenever the bottom bar switches to the page named 技能; any other
            // page is ignored.
            mainPanel.BottomCom.BottomBtnCtrl.onChanged.Set(() =>
            {
                if (mainPanel.BottomCom.BottomBtnCtrl.selectedPage == "技能")
                {
                    UpdateSkillBoard();
                }
            });

            var group = mainPanel.BottomCom.SkillCom.self.asCom;
            SkillBtnArr = new FUIEquipmentItem[5];
            for (int i = 0; i < SkillBtnArr.Length; i++)
            {
                // Buttons bind to children named Skill1 to Skill5, so the skill group must contain
                // those five children.
                SkillBtnArr[i] = FUIEquipmentItem.Create(group.GetChild("Skill" + (i + 1)));
            }
        }

        #region 技能书等级UI
        public bool CheckSkill(int skillId)
        {
            var skillRes = (SkillResConfig)configCom.Get(typeof(SkillResConfig), skillId);
            // The component type is resolved by name: SkillName X maps to ETHotfix.XComponent.
            // Only skillComDict is checked, so an equipment skill of that type reports false.
            Type type = Type.GetType("ETHotfix." + skillRes.SkillName +"Component");
            return skillComDict.ContainsKey(type);
        }
        #endregion

        #region 天赋和装备技
        //角色技能组件管理
        public bool AddSkill(Type skillType, BaseSkillConfigEntity paraEntity)
        {
            //根据英雄配置表添加的技能不能重复添加
            if (equipSkillDict.ContainsKey(skillType) || skillComDict.ContainsKey(skillType))
            {
                Log.Debug("技能已存在：" + skillType.Name);
                return false;
            }

            // The factory builds the component with the hero as parent and the config entity as
            // its awake argument, and then it is attached and recorded.
            SkillBaseComponent skillBase = (SkillBaseComponent)ComponentFactory.CreateWithParent<BaseSkillConfigEntity>(skillType, entity, paraEntity);
            entity.AddComponent(skillBase);
            skillComDict.Add(skillType, skillBase);
            return true;
        }

        public void AddEquipSkill(Type skillType, BaseSkillConfigEntity paraEntity)
        {
            // Behaves like AddSkill but records into equipSkillDict and reports no result.
            // RemoveSkill only looks at skillComDict, so equipment skills are not removed there.
            if (equipSkillDict.ContainsKey(skillType) || skillComDict.ContainsKey(skillType))
            {
                Log.Debug("技能已存在：" + skillType.Name);
                return;
            }

            SkillBaseComponent skillBase = (SkillBaseComponent)ComponentFactory.CreateWithParent<BaseSkillConfigEntity>(skillType, entity, paraEntity);
            entity.AddComponent(skillBase);
            equipSkillDict.Add(skillType, skillBase);
        }

        //移除技能
        public void RemoveSkill(Type skillType)
        {
            if (skillComDict.ContainsKey(skillType))
            {
                // The selection is cleared first so the board does not keep pointing at the
                // removed component.
                if (currentSelectSkill == skillComDict[skillType])
                {
                    currentSelectSkill = null;
                }
                entity.RemoveComponent(skillType);
                skillComDict.Remove(skillType);
            }
        }
        #endregion

        public void UpdateSkillBoard()
        {
            // A snapshot list is taken so each click handler indexes a fixed list. At most the
            // first five skills get buttons.
            var items = skillComDict.Values.ToList();
            //刷新技能栏
            for (int i = 0; i < SkillBtnArr.Length; i++)
            {
                // The copy gives each click closure its own index instead of the shared loop
                // variable.
                int index = i;
                if (index < items.Count)
                {
                    SkillBtnArr[index].title.text = items[index].paraEntity.config.DisplayName;
                    SkillBtnArr[index].self.onClick.Set(() =>
                    {
                        // Unhooks the previous skill's experience callback before another skill
                        // takes over the bar.
                        currentSelectSkill?.EnableSkillExpBar(null);
                        currentSelectSkill = items[index];

                        mainPanel.BottomCom.SkillCom.LevelText.text = items[index].paraEntity.level + "";
                        mainPanel.BottomCom.SkillCom.SkillDesText.text = items[index].GetSkillDesc();

                        mainPanel.BottomCom.SkillCom.ExpBar.self.value = items[index].paraEntity.Experience;
                        mainPanel.BottomCom.SkillCom.ExpBar.self.max = items[index].paraEntity.maxExperience;
                        items[index].EnableSkillExpBar(UpdateSkillExp);
                    });
                }
                else
                {
                    // Empty slots show 无, and clicking one clears the selection and blanks the
                    // level, description and bar.
                    SkillBtnArr[index].title.text = "无";
                    SkillBtnArr[index].self.onClick.Set(() =>
                    {
                        currentSelectSkill?.EnableSkillExpBar(null);
                        currentSelectSkill = null;
                        mainPanel.BottomCom.SkillCom.LevelText.text = "";
                        mainPanel.BottomCom.SkillCom.SkillDesText.text = "";

                        mainPanel.BottomCom.SkillCom.ExpBar.self.value = 0;
                        mainPanel.BottomCom.SkillCom.ExpBar.self.max = 0;
                    });
                }
            }

            //刷新技能面板
            if (items.Count > 0)
            {
                //底部技能刷新
                currentSelectSkill?.EnableSkillExpBar(null);
                // With no selection the first listed skill is chosen. An existing selection is
                // kept even if it has no button.
                if (currentSelectSkill == null)
                {
                    currentSelectSkill = items[0];
                }

                mainPanel.BottomCom.SkillCom.LevelText.text = currentSelectSkill.paraEntity.level + "";
                mainPanel.BottomCom.SkillCom.SkillDesText.text = currentSelectSkill.GetSkillDesc();
                
                mainPanel.BottomCom.SkillCom.ExpBar.self.value = currentSelectSkill.paraEntity.Experience;
                mainPanel.BottomCom.SkillCom.ExpBar.self.max = currentSelectSkill.paraEntity.maxExperience;

                // Hooks UpdateSkillExp so the selected skill pushes its level and experience
                // changes into the bar.
                currentSelectSkill.EnableSkillExpBar(UpdateSkillExp);
            }
            else
            {
                // With no learned skills only the description is cleared; the level text and the
                // bar keep their last values.
                mainPanel.BottomCom.SkillCom.SkillDesText.text = "";
            }
        }

        /// <summary>
        /// Callback target for the selected skill; it writes the level and both ends of the bar at
        /// once.
        /// </summary>
        public void UpdateSkillExp(int level,int cur,int max)
        {
            mainPanel.BottomCom.SkillCom.LevelText.text = level + "";
            mainPanel.BottomCom.SkillCom.ExpBar.self.value = cur;
            mainPanel.BottomCom.SkillCom.ExpBar.self.max = max;
        }

        public void UpdateCurrentSkillDesc()
        {
            if (currentSelectSkill != null)
            {
                // Used after a skill's numbers change, to refresh only the description text of the
                // current selection.
                mainPanel.BottomCom.SkillCom.SkillDesText.text = currentSelectSkill.GetSkillDesc();
            }
        }

        //获取当前单位技能栏的所有技能Id,后续保存到用户数据中
        public List<SkillDataInfo> GetSkillIdArr()
        {
            var list = new List<SkillDataInfo>();
            // Only learned skills are saved. Each entry records config Id, experience and level;
            // equipment skills are not included.
            foreach (var item in skillComDict)
            {
                SkillDataInfo cache = new SkillDataInfo();
                cache.SkillId = item.Value.paraEntity.config.Id;
                cache.Exp = item.Value.paraEntity.Experience;
                cache.Level = item.Value.paraEntity.level;
                list.Add(cache);
            }
            return list;
        }

        public override void Dispose()
        {
            base.Dispose();
            // Only skillComDict is cleared here; the skill components themselves stay on the hero
            // entity.
            skillComDict.Clear();
            skillComDict = null;
            configCom = null;
            entity = null;
        }
    }
}
