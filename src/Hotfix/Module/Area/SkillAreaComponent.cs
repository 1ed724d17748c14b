/*
 * Runs a combat area whose clearing leads into a skill-selection panel, where the player drags
 * offered skill tools onto five slots to replace the hero's skills. Awake builds the seat lists
 * and binds the five slot buttons and the save button. ShowPanel fills the slot labels from the
 * hero's HeroSkillComponent and installs drop handlers. An accepted drop is stored in
 * skillEntityArr and flagged in changeStateArr, and UpdateSkillAndClearCache later adds flagged
 * slots to the hero. SkillToollist holds the offered tools and is shared by the drop handlers,
 * AddRandomSkillBook and DisposeSkillToolEntity. When MonsterDict empties, ResetRoom reopens the
 * panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using ETModel;
using ETHotfix.HotFixPack;
using FairyGUI;
using UnityEngine;
using System.IO;

namespace ETHotfix
{
    public class SkillAreaComponent : AreaBaseComponent
    {
        /// <summary>
        /// Fetched by name from FUIComponent in Awake; it is the source of skillSelectCom.
        /// </summary>
        FUIMainPanel mainPanel;

        /// <summary>
        ///技能组建
        /// </summary>
        public HeroSkillComponent skillCom;

        /// <summary>
        /// 技能选择
        /// </summary>
        public FUISkillSelectCom skillSelectCom;

        /// <summary>
        /// 技能选择按钮们
        /// </summary>
        public FUISkillSelectItem[] SkillBtnArr;

        /// <summary>
        /// 技能槽中技能信息
        /// </summary>
        public BaseSkillConfigEntity[] skillEntityArr;

        /// <summary>
        /// 技能是否有改变
        /// </summary>
        public bool[] changeStateArr;

        /// <summary>
        /// Offered tool entities. A dropped tool leaves this list whether it is accepted or
        /// rejected. Rejected tools are also disposed. Whatever remains is disposed as a batch by
        /// DisposeSkillToolEntity.
        /// </summary>
        public List<SkillToolEntity> SkillToollist;

        /// <summary>
        /// Assigned in Start, not Awake, so GetSkillCom, SetSkillOnBtn and SaveSkill need Start to
        /// have run first.
        /// </summary>
        public BattleComponent battleCom;

        public int SkillRate;
        /// <summary>
        /// Number of books ResetRoom asks AddRandomSkillBook for. SaveSkill, the GM save handler
        /// and ResetBattleCacheData each set it back to 0.
        /// </summary>
        public int SkillCount = 0;

        public void Awake()
        {
            this.AreaPlaceIndex = 2;
            this.monsterConfigStartIndex = 7001;
            this.IntervalPerMonster = 0.5f;
            this.SkillRate = 50;
            this.MonsterDict = new Dictionary<long, MonsterEntity>();
            this.SeatMonsterList = new List<List<long>>();
            // Creates one empty list per seat, six in all, before any monster is generated.
            for(int i=0; i < 6; i++)
            {
                this.SeatMonsterList.Add(new List<long>());
            }
            this.mainPanel = (FUIMainPanel)Game.Scene.GetComponent<FUIComponent>().Get("MainPanel");
            this.skillSelectCom= this.mainPanel.SkillSelectCom;
            AreaUICom.Pos0.self.sortingOrder = 10;
            // The three arrays are parallel and all have length 5, so index i names the same slot
            // in each.
            SkillBtnArr = new FUISkillSelectItem[5];
            skillEntityArr = new BaseSkillConfigEntity[5];
            changeStateArr = new bool[5];
            for (int i = 0; i < SkillBtnArr.Length; i++)
            {
                // Slot i is bound to the child named "Skill" + (i + 1), so slot 0 is "Skill1" and
                // slot 4 is "Skill5".
                SkillBtnArr[i] = FUISkillSelectItem.Create(skillSelectCom.self.asCom.GetChild("Skill" + (i + 1)));
             
            }
            SkillToollist = new List<SkillToolEntity>();
            // onClick.Set replaces any earlier callback, so SaveSkill is the only save handler
            // until GMSkillPanel swaps it.
            skillSelectCom.SaveSkillConfig.self.onClick.Set(SaveSkill);
        }

        public override void Start()
        {
            base.Start();
            this.battleCom = Game.Scene.GetComponent<BattleComponent>();
        }

        /// <summary>
        /// Labels slots in the enumeration order of skillComDict. For example, with 3 hero skills,
        /// slots 0–2 show those skills and slots 3–4 get an empty title and a null entity.
        /// </summary>
        public void ShowPanel()
        {
            skillSelectCom.Visible = true;
             
            var skillcomArr = GetSkillCom().skillComDict.Values.ToArray();
            for (int i = 0; i < SkillBtnArr.Length; i++)
            {
                // Copies the loop variable because the lambda below captures it. Capturing i
                // directly would make every handler see its final value, 5.
                int index = i;

                if (index < skillcomArr.Length)
                {
                    SkillBtnArr[index].title.text = skillcomArr[index].paraEntity.config.DisplayName;
                    skillEntityArr[index] = skillcomArr[index].paraEntity; 
                }
                else
                {
                    SkillBtnArr[index].title.text = "";
                    skillEntityArr[index] = null;
                }
                

                // Set replaces the previous drop handler, so repeated ShowPanel calls do not stack
                // handlers. context.data is cast to SkillToolEntity.
                SkillBtnArr[index].self.onDrop.Set((FairyGUI.EventContext context) => {
                    var entity = (SkillToolEntity)context.data;
                    // The tool is hidden first in every case. It is rejected (removed from
                    // SkillToollist and disposed) if its config Id matches a skill the hero
                    // already has.
                    entity.SetVisible(false);
                    //如果已经在技能栏
                    if (GetSkillCom().skillComDict.Where(pair => pair.Value.paraEntity.config.Id == entity.skillEntity.config.Id).Count() > 0)
                    {
                        SkillToollist.Remove(entity);
                        entity.Dispose();
                        return;
                    }

                    // The second check rejects a skill already placed on another slot in this
                    // session. For example, after dropping Id X on slot 0, dropping X on slot 3
                    // finds X in skillEntityArr[0] and disposes the tool.
                    for (int x = 0; x < this.skillEntityArr.Length; x++)
                    {
                        if (this.skillEntityArr[x] != null && this.skillEntityArr[x].config.Id == entity.skillEntity.config.Id)
                        {
                            SkillToollist.Remove(entity);
                            entity.Dispose();
                            return;
                        }
                    }

                    SkillBtnArr[index].title.text = entity.skillEntity.config.DisplayName;
                    SetSkillOnBtn(index, entity);
                });
            }
        }

        /// <summary>
        /// Whatever the slot currently holds is passed to HeroEntitySystem.RemoveSkill right away.
        /// The new skill is only stored and flagged here; it reaches the hero later in
        /// UpdateSkillAndClearCache. The tool is removed from SkillToollist but not disposed.
        /// </summary>
        public void SetSkillOnBtn(int index, SkillToolEntity tool)
        {
            if(skillEntityArr[index] != null)
            {
                HeroEntitySystem.RemoveSkill(battleCom.hero, skillEntityArr[index]);

            }
            skillEntityArr[index] = tool.skillEntity;
            changeStateArr[index] = true;
            SkillToollist.Remove(tool);
        }

        /// <summary>
        /// Hides the panel and sends the hero to area 0. It does not apply changeStateArr itself.
        /// </summary>
        public void SaveSkill()
        {
            SkillCount = 0;
            skillSelectCom.Visible = false;
            battleCom.HeroTranslateArea(0);
        }

        /// <summary>
        /// 技能更新、清理缓存
        /// </summary>
        public void UpdateSkillAndClearCache()
        {
            // Walks all five slots. Flagged ones are added to the hero and unflagged. Every slot
            // then loses its drop handler and its entity, so ShowPanel must run again before slots
            // accept drops.
            for (int i = 0; i < changeStateArr.Length; i++)
            {
                if (changeStateArr[i])
                {
                    //更换技能
                    HeroEntitySystem.AddSkill(battleCom.hero, this.skillEntityArr[i]);
                    changeStateArr[i] = false;
                }
                SkillBtnArr[i].self.onDrop.Clear();
                this.skillEntityArr[i] = null;
            }
        }

        /// <summary>
        /// Opens the panel with 8 random books and shows the change button. The change button
        /// disposes the current tools and draws 8 more.
        /// </summary>
        public void GMSkillPanel()
        {
            this.ShowPanel();
            AddRandomSkillBook(8);

            skillSelectCom.ChangeSkillBtn.Visible = true;

            skillSelectCom.ChangeSkillBtn.self.onClick.Set(() => {
                Log.Debug("换一批");
                this.DisposeSkillToolEntity();
                this.AddRandomSkillBook(8);
            });

            // Applies the pending slots before disposing the leftover tools, then refreshes the
            // hero's skill board.
            skillSelectCom.SaveSkillConfig.self.onClick.Set(() => {
                SkillCount = 0;
                skillSelectCom.Visible = false;
                skillSelectCom.ChangeSkillBtn.Visible = false;
                this.UpdateSkillAndClearCache();
                // Puts SaveSkill back, so later saves take the default path that does not apply
                // slot changes.
                skillSelectCom.SaveSkillConfig.self.onClick.Set(SaveSkill);
                this.DisposeSkillToolEntity();
                battleCom.hero.GetComponent<HeroSkillComponent>().UpdateSkillBoard();
            });
            
        }

        /// <summary>
        /// Looks up the hero's component on the first call only and caches it. This requires
        /// battleCom.hero.
        /// </summary>
        public HeroSkillComponent GetSkillCom()
        {
            if(skillCom == null)
            {
                skillCom = this.battleCom.hero.GetComponent<HeroSkillComponent>();
            }
            return skillCom;
        }

        /// <summary>
        /// Invoked from MonsterHPEvent on every HP change of a monster in this area.
        /// </summary>
        public void CheckRate()
        {
           
        }

        #region SkillTool

        /// <summary>
        /// 生成配置实体type
        /// </summary>
        public BaseSkillConfigEntity CreateSkillConfigEntity(int SkillResId)
        {
            // The entity type is found by name: a SkillName of "X" resolves to
            // ETHotfix.XConfigEntity, which is created with the same SkillResId.
            SkillResConfig config = (SkillResConfig)Game.Scene.GetComponent<ConfigComponent>().Get(typeof(SkillResConfig), SkillResId);

            return (BaseSkillConfigEntity)ComponentFactory.CreateEntity(Type.GetType("ETHotfix." + config.SkillName + "ConfigEntity"), SkillResId);
        }

        /// <summary>
        /// 加入技能书
        /// </summary>
        public void AddRandomSkillBook(int count)
        {
            // totalCount counts configs with Id below 2000. The indexes
            // RandomHelper.RandomAreaNoRepeat returns for 0..totalCount are used as positions in
            // configArr. Each chosen config becomes a new SkillToolEntity in SkillToollist.
            var configArr = Game.Scene.GetComponent<ConfigComponent>().GetAll(typeof(SkillResConfig));
            int totalCount = configArr.Where(config => config.Id < 2000).Count();
            var randomArr = RandomHelper.RandomAreaNoRepeat(0, totalCount, count);
            for (int i = 0; i < randomArr.Length; i++)
            {
                var entity =
                    ComponentFactory.Create<SkillToolEntity, BaseSkillConfigEntity>(CreateSkillConfigEntity(configArr[randomArr[i]].Id));
                SkillToollist.Add(entity);
            }

           

        }

        /// <summary>
        /// 回合开始
        /// </summary>
        public void OverSkillTurn()
        {
            // Kills monsters from a snapshot list, so Dead can change MonsterDict without breaking
            // the loop.
            var list = MonsterDict.Values.ToList();
            for (int i = 0; i < list.Count; i++)
            {
                list[i].Dead();
            }
            list.Clear();
        }

        /// <summary>
        /// 重置技能房间
        /// </summary>
        public void ResetRoom()
        {
            // base.ResetBattleCacheData calls the base version directly, skipping this class's
            // override, so the panel is not hidden and SkillCount is not zeroed here. Any
            // exception is logged and swallowed, and steps already run stay in effect.
            try
            {
                base.ResetBattleCacheData();
                AreaUICom.Pos0.Visible = false;
                AreaUICom.Pos0.MonsterNameText.text = "";
                this.ShowPanel();
                this.AddRandomSkillBook(SkillCount);
            }
            catch(Exception ex)
            {
                Log.Debug("error:" + ex);
            }
        }

        public void DisposeSkillToolEntity()
        {
            // Tools are disposed before the list is cleared. The panel's SkillList children are
            // returned to the pool.
            for (int i = 0; i < SkillToollist.Count; i++)
            {
                SkillToollist[i].Dispose();
            }
            skillSelectCom.SkillList.RemoveChildrenToPool();
            SkillToollist.Clear();
        }

        #endregion

        /// <summary>
        /// 职业技能区域刷怪
        /// </summary>
        public override void EnterArea(bool state)
        {
            base.EnterArea(state);
        }

        /// <summary>
        /// Every spawn in this area uses the single starting config id.
        /// </summary>
        public override int GetMonsterConfigId()
        {
            return this.monsterConfigStartIndex;
        }

        /// <summary>
        /// Hooks MonsterHPEvent after base generation, so every monster from this area reports HP
        /// changes.
        /// </summary>
        public override void GenerateMonster(MonsterEntity entity)
        {
            base.GenerateMonster(entity);
            entity.AddHPEvent(this.MonsterHPEvent);
        }

        /// <summary>
        /// 怪物扣血
        /// </summary>
        public void MonsterHPEvent(int cur, int max)
        {
            this.CheckRate();
        }
        /// <summary>
        /// When the last monster dies, MonsterDict.Count reaches 0 and the room resets and reopens
        /// the panel.
        /// </summary>
        public override void MonsterDead(long id,int seatIndex)
        {
            base.MonsterDead(id,seatIndex);
            if (MonsterDict.Count == 0)
            {
                //重置局
                ResetRoom();
            }
        }

        /// <summary>
        /// Besides the base reset, this hides the skill panel and Pos0, clears its name text and
        /// zeroes SkillCount.
        /// </summary>
        public override void ResetBattleCacheData()
        {
            base.ResetBattleCacheData();
            //重置技能相关
            skillSelectCom.Visible = false;
            
            this.AreaUICom.Pos0.Visible = false;
            this.AreaUICom.Pos0.MonsterNameText.text = "";
            this.SkillCount = 0;
        }

     

    }

}
