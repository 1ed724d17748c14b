/*
 * Runs the skill-selection panel, where offered skill books are dropped onto five slots. ShowPanel
 * shows the hero's learned skills and installs drop handlers. AddRandomSkillBook creates the
 * offered books as SkillToolEntity objects kept in SkillToollist. A drop calls SetSkillOnBtn,
 * which stages the config entity in skillEntityArr, marks the slot in changeStateArr and removes
 * the replaced learned skill from the hero. SaveSkill adds the staged skills, clears handlers and
 * books, redraws the skill board and fires SaveAction once. Start must run first, because
 * battleCom comes from there.
 */
using ETModel;
using ETHotfix.HotFixPack;
using FairyGUI;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace ETHotfix
{
    [ObjectSystem]
    public class SkillSelectComponentAwakeSystem : AwakeSystem<SkillSelectComponent>
    {
        public override void Awake(SkillSelectComponent self)
        {
            self.Awake();
        }
    }

    [ObjectSystem]
    public class SkillSelectComponentStartSystem : StartSystem<SkillSelectComponent>
    {
        public override void Start(SkillSelectComponent self)
        {
            self.Start();
        }
    }

    public class SkillSelectComponent : Component
    {
        private FUIMainPanel mainPanel;
        public HeroSkillComponent skillCom;
        public FUISkillSelectCom skillSelectCom;
        public FUISkillSelectItem[] SkillBtnArr;
        public BaseSkillConfigEntity[] skillEntityArr;

        public bool[] changeStateArr;  //记录刷新

        public List<SkillToolEntity> SkillToollist;

        public BattleComponent battleCom;

        public Action SaveAction;

        public void Awake()
        {
            mainPanel = (FUIMainPanel)Game.Scene.GetComponent<FUIComponent>().Get("MainPanel");
            skillSelectCom = mainPanel.SkillSelectCom;
            SkillBtnArr = new FUISkillSelectItem[5];
            skillEntityArr = new BaseSkillConfigEntity[5];
            changeStateArr = new bool[5];
            for (int i = 0; i < SkillBtnArr.Length; i++)
            {
                // Slots bind to children named Skill1 to Skill5 of the selection panel.
                SkillBtnArr[i] = FUISkillSelectItem.Create(skillSelectCom.self.asCom.GetChild("Skill" + (i + 1)));
            }

            SkillToollist = new List<SkillToolEntity>();

            // The save button and the start-game button both commit the selection through
            // SaveSkill.
            skillSelectCom.SaveSkillConfig.self.onClick.Set(SaveSkill);
            skillSelectCom.StartGame.self.onClick.Set(SaveSkill);
        }

        public void Start()
        {
            battleCom = Game.Scene.GetComponent<BattleComponent>();
        }

        public void ShowPanel()
        {
            skillSelectCom.Visible = true;
            // Learned skills are snapshotted once per ShowPanel call, and every drop compares
            // against this snapshot, not against the live dictionary.
            SkillBaseComponent[] skills = GetSkillCom().skillComDict.Values.ToArray();
            for (int i = 0; i < SkillBtnArr.Length; i++)
            {
                int index = i;
                if (index < skills.Length)
                {
                    SkillBtnArr[index].title.text = skills[index].paraEntity.SkillLevelName;
                    skillEntityArr[index] = skills[index].paraEntity;
                }
                else
                {
                    SkillBtnArr[index].title.text = "";
                    skillEntityArr[index] = null;
                }
                
                // Set replaces any handler from an earlier ShowPanel on this slot. The dropped
                // book is hidden and taken out of the offered list before it is staged.
                SkillBtnArr[index].self.onDrop.Set((EventContext context) => {
                    var entity = (SkillToolEntity)context.data;
                    entity.SetVisible(false);
                    SkillToollist.Remove(entity);
                    SetSkillOnBtn(index, entity, skills);
                    
                });
            }
        }

        public void SetSkillOnBtn(int index, SkillToolEntity entity, SkillBaseComponent[] arr)
        {
            //检查技能是否已经在列表中，如果在，应该去除已有的
            bool alreadyLearned = false;
            // If the book's config Id matches a learned skill, that skill's slot is updated,
            // whatever slot received the drop. For example, a book for the skill learned in slot
            // 0, dropped on slot 3, updates slot 0.
            for (int i = 0; i < arr.Length; i++)
            {
                if (arr[i].paraEntity.config.Id == entity.skillEntity.config.Id)
                {
                    alreadyLearned = true;
                    skillEntityArr[i] = entity.skillEntity;
                    changeStateArr[i] = true;

                    SkillBtnArr[i].title.text = entity.skillEntity.SkillLevelName;

                    // The old learned skill is removed from the hero immediately. The new one is
                    // only added later, in UpdateSkillAndClearCache.
                    HeroEntitySystem.RemoveSkill(battleCom.hero, arr[i].paraEntity);
                    break;
                }
            }

            if (!alreadyLearned)
            {
                //如果此版本的技能已存在，移除其它版本的技能
                if (skillEntityArr[index] != null)
                {
                    HeroEntitySystem.RemoveSkill(battleCom.hero, skillEntityArr[index]);
                }
                skillEntityArr[index] = entity.skillEntity;
                changeStateArr[index] = true;

                SkillBtnArr[index].title.text = entity.skillEntity.SkillLevelName;
            }
        }

        public void SaveSkill()
        {
            skillSelectCom.Visible = false;

            // Staged skills are applied before the books are disposed and before the board redraw,
            // so the board shows the new set.
            UpdateSkillAndClearCache();
            DisposeSkillToolEntity();

            battleCom.hero.GetComponent<HeroSkillComponent>().UpdateSkillBoard();

            SaveAction?.Invoke();
            // Cleared so each reborn callback runs at most once.
            SaveAction = null;
        }

        public void ResetSkillPanel()
        {
            Log.Debug("重置技能选择界面");
            skillSelectCom.Visible = false;
            DisposeSkillToolEntity();
            // Reset drops staged changes without adding them. skillEntityArr is left for the next
            // ShowPanel, which overwrites all five entries.
            Array.Clear(changeStateArr, 0, changeStateArr.Length);
            SaveAction = null;
            // Clearing the cache makes GetSkillCom fetch the hero's component again on next use.
            skillCom = null;
        }

        //更新技能栏
        public void UpdateSkillAndClearCache()
        {
            for (int i = 0; i < changeStateArr.Length; i++)
            {
                // Only slots marked as changed are added. Every slot's drop handler and staged
                // entity are cleared either way.
                if ( changeStateArr[i] )
                {
                    HeroEntitySystem.AddSkill(battleCom.hero, skillEntityArr[i]);
                    changeStateArr[i] = false;
                }
                SkillBtnArr[i].self.onDrop.Clear();
                skillEntityArr[i] = null;
            }
        }

        public HeroSkillComponent GetSkillCom()
        {
            if (skillCom == null)
            {
                skillCom = battleCom.hero.GetComponent<HeroSkillComponent>();
            }
            return skillCom;
        }

        //创建随机的技能实体
        public BaseSkillConfigEntity CreateSkillConfigEntity(int SkillResId)
        {
            var skillRes = (SkillResConfig)Game.Scene.GetComponent<ConfigComponent>().Get(typeof(SkillResConfig), SkillResId);
            // The config entity type is found by name: SkillName X maps to ETHotfix.XConfigEntity,
            // created with the resource id.
            return (BaseSkillConfigEntity)ComponentFactory.CreateEntity(Type.GetType("ETHotfix." + skillRes.SkillName + "ConfigEntity"), SkillResId);
        }

        //创建随机技能书列表
        public void AddRandomSkillBook(int count, int level)
        {
            var skillArrSource = Game.Scene.GetComponent<ConfigComponent>().GetAll(typeof(SkillResConfig));   //随机(所有人可以重复的被卡牌，对于每个英雄独立的技能组件，不应该包括Id>2000的技能)
            var range = skillArrSource.Where(config => config.Id < 2000).Count();
            // count distinct indices are drawn between 0 and range, where range is the number of
            // configs with Id under 2000. They are then used to index the full config list.
            int[] resultIndex = RandomHelper.RandomAreaNoRepeat(0, range,count);
            for (int i = 0; i < resultIndex.Length; i++)
            {
                var entity = CreateSkillConfigEntity(skillArrSource[resultIndex[i]].Id);
                // Each book gets the requested level before it is wrapped in a SkillToolEntity and
                // offered.
                entity.SetLevel(level);

                var skillTool = ComponentFactory.Create<SkillToolEntity, BaseSkillConfigEntity>(entity);
                SkillToollist.Add(skillTool);
            }
        }

        public void DisposeSkillToolEntity()
        {
            for (int i = 0; i < SkillToollist.Count; i++)
            {
                SkillToollist[i].Dispose();
            }
            // Disposes the book entities, returns the list's UI children to the pool, and empties
            // the list.
            skillSelectCom.SkillList.RemoveChildrenToPool();
            SkillToollist.Clear();
        }

        //显示英雄创建时候的选择技能板
        public void ShowSkillPanel(int count, int level)
        {
            // A new hero uses selector page 0 and gets no refresh button; the reborn panel uses
            // page 1.
            skillSelectCom.SelectState.selectedIndex = 0;
            ShowPanel();
            AddRandomSkillBook(count, level);

            skillSelectCom.ChangeSkillBtn.Visible = false;
            skillSelectCom.ChangeSkillBtn.self.onClick.Clear();
        }

        //显示英雄复活时候的选择技能版
        public void ShowRebornSkillPanel(Action saveAction)
        {
            skillSelectCom.SelectState.selectedIndex = 1;
            ShowPanel();
            // Books match the highest learned level, or 1 when none are learned. For example,
            // skills at levels 2 and 5 give eight books at level 5.
            int maxLevel = 1;
            if (GetSkillCom().skillComDict.Count > 0)
            {
                maxLevel = GetSkillCom().skillComDict.Values.Max(item => item.paraEntity.level);
            }
            AddRandomSkillBook(8, maxLevel);

            skillSelectCom.ChangeSkillBtn.Visible = true;
            // The refresh button disposes the current books and rolls eight new ones at the same
            // level.
            skillSelectCom.ChangeSkillBtn.self.onClick.Set(() => {
                DisposeSkillToolEntity();
                AddRandomSkillBook(8, maxLevel);
            });

            SaveAction = saveAction;
        }

        //显示测试用的技能选择板
        public void GMSkillPanel(int level)
        {
            // Works like the reborn panel but uses a fixed level, selector page 0, and no save
            // callback.
            skillSelectCom.SelectState.selectedIndex = 0;
            ShowPanel();
            AddRandomSkillBook(8, level);

            skillSelectCom.ChangeSkillBtn.Visible = true;
            skillSelectCom.ChangeSkillBtn.self.onClick.Set(() => {
                DisposeSkillToolEntity();
                AddRandomSkillBook(8, level);
            });
        }
    }
}
