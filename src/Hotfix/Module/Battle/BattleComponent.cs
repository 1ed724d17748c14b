/*
 * Runs one battle session on the main panel and keeps its state between runs. Start wires the
 * panel buttons once and checks for a saved run. StartGame, ReadRecord and ReadLoseRecord each
 * create a new hero and gate, reset or restore equipment and skills, and start the skill tip loop,
 * the waves and the game clock; ReadLoseRecord starts the waves and the clock only after its skill
 * panel callback. GameOver takes a snapshot for the result panel, disposes the run's entities,
 * stops the clock and checks the saves again. Gold, wood, kill totals and the hero's area index
 * are fields. The resource and area methods change them, and SaveGameData and SaveLoseRecord write
 * them to PlayerPrefs under fixed keys.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using DG.Tweening;
using ETHotfix.HotFixPack;
using ETModel;
using LitJson;
using FairyGUI;
using UnityEngine;
using UnityEngine.SceneManagement;
using Application = UnityEngine.Application;
using Time = UnityEngine.Time;
using Vector2 = UnityEngine.Vector2;

namespace ETHotfix
{
    
    //战斗中的逻辑交互组件
    public class BattleComponent : Component
    {
        /// <summary>
        /// 是否暂停中
        /// </summary>
        public bool isStop;

        /// <summary>
        /// 英雄
        /// </summary>
        public HeroEntity hero;

        /// <summary>
        /// 门
        /// </summary>
        public BaseBuildingEntity baseBuilding;

        #region 引用组件

        /// <summary>
        /// 管理的各种战场
        /// </summary>
        public GlobalAreaComponent AreaCom;

        /// <summary>
        /// 家园战场
        /// </summary>
        public HomeAreaComponent HomeArea;

        /// <summary>
        /// 装备系统
        /// </summary>
        public EquipmentComponent EquipmentCom;

        /// <summary>
        /// 主界面组件
        /// </summary>
        public MainPanelComponent mainpanelCom;

        /// <summary>
        /// buff
        /// </summary>
        public BuffComponent BuffCom;

        /// <summary>
        /// 配置组件
        /// </summary>
        public ConfigComponent configCom;

        #endregion

        /// <summary>
        /// 技能等级提升展示队列
        /// </summary>
        public Queue<FUISkillTipCom> SkillLevelUpTipQue;

        /// <summary>
        /// 取消tip循环显示的tokensource
        /// </summary>
        public ETCancellationTokenSource tipSource;

        /// <summary>
        /// 英雄所在区域
        /// </summary>
        public int currentHeroAreaIndex;

        /// <summary>
        /// 临时记录
        /// </summary>
        public int tempPlace;

        /// <summary>
        /// 游戏时间
        /// </summary>
        public int GameTime = 0;

        /// <summary>
        /// 递增时间的动画，便于暂停
        /// </summary>
        public Tweener GameTimeTween;

        #region 对局结束数据记录

        /// <summary>
        /// 推进波数
        /// </summary>
        public int WaveIndex;

        /// <summary>
        /// 全程获得金币总数
        /// </summary>
        public int AllGold;

        /// <summary>
        /// 全程获得木头总数
        /// </summary>
        public int AllWood;

        /// <summary>
        /// 全程击杀数
        /// </summary>
        public int AllKillCount;

        /// <summary>
        /// 计算游戏用的偏移时间
        /// </summary>
        public float StartTime;

        /// <summary>
        /// 英雄属性
        /// </summary>
        public HeroPropertyInfo info;

        /// <summary>
        /// 已装备装备的id数组
        /// </summary>
        public int[] EquipIdArr;

        /// <summary>
        /// 装备槽用来结算 不需要销毁
        /// </summary>
        public FUIEquipmentItem[] EquipItemArr;

        /// <summary>
        /// 英雄学过的技能id
        /// </summary>
        public List<SkillDataInfo> SkillIdArr;

        #endregion

        #region 游戏存档数据

        /// <summary>
        /// 时间偏移
        /// </summary>
        public int OffsetTime = 0;

        /// <summary>
        /// 剩余金币
        /// </summary>
        public int LeftGold;

        /// <summary>
        /// 血量成长
        /// </summary>
        public int HeroMaxHP_GrowUp = 0;

        /// <summary>
        /// 门等级
        /// </summary>
        public int BaseBuildingLevel = 0;

        /// <summary>
        /// 门剩余血量
        /// </summary>
        public int  BaseBuildingLeftHP;

        /// <summary>
        /// 英雄剩余血量
        /// </summary>
        public int HeroLeftHP;

        #endregion

        /// <summary>
        /// Gold the player can spend now. DeadPrize raises it, CostGold lowers it, the load methods
        /// overwrite it, and Start and GameOver set it to zero. Every change also rewrites the Gold
        /// text.
        /// </summary>
        public int currentGold;

        /// <summary>
        /// Wood the player can spend now. It follows the same rules as currentGold, with AddWood
        /// and CostWood as the paths that change it.
        /// </summary>
        public int currentWood;

        /// <summary>
        /// Skill rows that RefreshDataCom takes from the result list's pool. CloseCleanPanel
        /// disposes them and empties this list, so each result panel starts with no rows.
        /// </summary>
        public List<FUISkillItem> SkillItemList = new List<FUISkillItem>();

        /// <summary>
        /// Caches the scene components that later methods use directly. They must already be on
        /// Game.Scene when Awake runs, because Start and the other methods dereference them without
        /// checking.
        /// </summary>
        public void Awake()
        {
            AreaCom = Game.Scene.GetComponent<GlobalAreaComponent>();
            mainpanelCom = Game.Scene.GetComponent<MainPanelComponent>();
            BuffCom = Game.Scene.GetComponent<BuffComponent>();
            configCom = Game.Scene.GetComponent<ConfigComponent>();
        }

        /// <summary>
        /// Wires each panel button with onClick.Set, which replaces any earlier handler rather than
        /// adding one. EquipmentCom and ChallengeTimeComponent are added here, so StartGame,
        /// ReadRecord, SaveGameData and GameOver all depend on Start having run first.
        /// </summary>
        public void Start()
        {
            // Area 0 is the home area. The cast throws if that slot holds any other area type.
            HomeArea = (HomeAreaComponent) AreaCom[0];
            EquipmentCom = Game.Scene.AddComponent<EquipmentComponent>();
            

            //开始游戏
            mainpanelCom.mainPanel.StartCom.StartBtn.self.onClick.Set(StartGame);
            mainpanelCom.mainPanel.StartCom.QuitBtn.self.onClick.Set(Application.Quit);

            mainpanelCom.mainPanel.ConfigBtn.self.onClick.Set(PauseGame);
            // Continue moves the global mask to index 1, the same index a started run uses, and
            // restores time scale 1. This undoes the freeze that PauseGame set.
            mainpanelCom.mainPanel.ConfigCom.ContinueBtn.self.onClick.Set(() =>
            {
                mainpanelCom.mainPanel.GlobalMaskCtrl.selectedIndex = 1;
                ResumeTimeScaleState();
            });

            // Giving up shows the home monster view and puts time scale back to 1 first, so the
            // game is not left frozen after the run. GameOver is called with its default Win of
            // false, so the run counts as a loss.
            mainpanelCom.mainPanel.ConfigCom.OverTurnBtn.self.onClick.Set(() =>
            {
                Log.Debug($"结束游戏");
                mainpanelCom.mainPanel.MonsterViewCtrl.selectedIndex = 0;
                ResumeTimeScaleState();
                GameOver();
            });

            // Restores the loss snapshot written by SaveLoseRecord, then hides the button.
            // ReadLoseRecord also deletes the snapshot once the revival goes ahead.
            mainpanelCom.mainPanel.StartCom.RebornPrizeBtn.self.onClick.Set(() =>
            {
                ReadLoseRecord();
                mainpanelCom.mainPanel.StartCom.RebornPrizeBtn.Visible = false;
            });

            mainpanelCom.mainPanel.XinshowMaskCom.self.onClick.Set(()=> { mainpanelCom.mainPanel.XinShouCtrl.selectedIndex = 0; });

            // Stopping the transition before playing it restarts it from the beginning, even if it
            // is still running.
            mainpanelCom.mainPanel.StartCom.ThanksBtn.self.onClick.Set(() =>
            {
                mainpanelCom.mainPanel.StartCom.ThankTween.Stop();
                mainpanelCom.mainPanel.StartCom.ThankTween.Play();
            });
                
            // Queue of hidden skill level-up tips. ShowSkillLevelUpTip fills it and
            // StartCheckSkillLevelUpTipQueue empties it.
            SkillLevelUpTipQue = new Queue<FUISkillTipCom>();

            // Five fixed equipment slots on the result panel. RefreshDataCom fills slot i from
            // EquipIdArr[i], so the saved id array can hold at most five ids.
            EquipItemArr = new FUIEquipmentItem[5];
            EquipItemArr[0] = mainpanelCom.mainPanel.DataCom.Part1;
            EquipItemArr[1] = mainpanelCom.mainPanel.DataCom.Part2;
            EquipItemArr[2] = mainpanelCom.mainPanel.DataCom.Part3;
            EquipItemArr[3] = mainpanelCom.mainPanel.DataCom.Part4;
            EquipItemArr[4] = mainpanelCom.mainPanel.DataCom.Part5;

            currentGold = 0;
            currentWood = 0;
            
            mainpanelCom.mainPanel.Gold.text = 0.ToString();
            mainpanelCom.mainPanel.Wood.text = 0.ToString();

            mainpanelCom.mainPanel.DataCom.CloseBtn.self.onClick.Set(CloseCleanPanel);

            mainpanelCom.mainPanel.ConfigCom.SaveGameDataBtn.self.onClick.Set(SaveGameData);
            
            // Added here because ReadRecord, SaveGameData and GameOver all fetch this component
            // from Game.Scene.
            Game.Scene.AddComponent<ChallengeTimeComponent>();

            // Runs after the buttons are wired, so the continue button matches whatever save
            // already exists in PlayerPrefs.
            CheckGameRecord();

            InitGMCom();
        }

        /// <summary>
        /// Wires the debug panel. Each stat button first checks that the hero exists, is not
        /// disposed and is alive. GameOver sets hero to null, so a press between runs does nothing.
        /// </summary>
        public void InitGMCom()
        {
            //技能等级强制修改按钮
            mainpanelCom.mainPanel.GMCom.SkillModifyBtn.self.onClick.Set(() =>
            {
                // The slider value is a float and the cast cuts off the fraction, so 3.7 becomes
                // skill level 3.
                int skillLevel = (int)mainpanelCom.mainPanel.GMCom.SkillLevelSlider.self.value;
                Game.Scene.GetComponent<SkillSelectComponent>().GMSkillPanel(skillLevel);
            });

            //僵尸暂停按钮
            mainpanelCom.mainPanel.GMCom.PauseMonsterBtn.self.onClick.Set(() =>
            {
                // Pauses or resumes the current wave in the home area only, whichever area the
                // hero is in.
                HomeArea.PauseCurrent();
            });

            //僵尸恢复按钮
            mainpanelCom.mainPanel.GMCom.ContinueMonsterBtn.self.onClick.Set(() =>
            {
                HomeArea.ContinueCurrent();
            });

            //清除缓存按钮
            mainpanelCom.mainPanel.GMCom.ClearRecordBtn.self.onClick.Set(() =>
            {
                // Deletes every PlayerPrefs key, including the saved run and the loss snapshot.
                // The following CheckGameRecord then hides the continue button, because
                // HasGameRecord no longer exists.
                PlayerPrefs.DeleteAll();
                CheckGameRecord();
            });

            //设置波数的滑动条
            mainpanelCom.mainPanel.GMCom.SetWaveIndexBtn.self.onClick.Set(() =>
            {
                // The slider shows waves counted from 1, while currentWaveIndex counts from 0. A
                // slider value of 5 stores 4.
                int waveIndex = (int) mainpanelCom.mainPanel.GMCom.WaveIndexSlider.self.value;
                HomeArea.currentWaveIndex = waveIndex-1;
            });
            
            mainpanelCom.mainPanel.GMCtrl.onChanged.Set(() =>
            {
                // Does the reverse when the debug controller changes: wave index 4 shows as 5 on
                // the slider.
                mainpanelCom.mainPanel.GMCom.WaveIndexSlider.self.value = HomeArea.currentWaveIndex + 1;
            });
            
            // Goes through DeadPrize, so besides adding 50000 gold it also raises AllGold and
            // counts one kill.
            mainpanelCom.mainPanel.GMCom.AddGold.self.onClick.Set(()=>{DeadPrize(50000);});

            mainpanelCom.mainPanel.GMCom.SubHP.self.onClick.Set(()=>
            {
                if (hero == null || ComponentHelper.IsEmptyOrDisposed(hero) || hero.isDead)
                {
                    return;
                }
                hero.TakeDamage(80);
            });

            mainpanelCom.mainPanel.GMCom.AddHP.self.onClick.Set(()=>
            {
                if (hero == null || ComponentHelper.IsEmptyOrDisposed(hero) || hero.isDead)
                {
                    return;
                }
                // Reads the current HP, not HPBase, adds 500 and writes the sum into HPBase. With
                // HP at 1200, HPBase becomes 1700.
                int hp = hero.numericCom.GetAsInt(NumericType.HP);
                hp += 500;
                hero.numericCom.Set(NumericType.HPBase, hp);
            });

            mainpanelCom.mainPanel.GMCom.SubMaxHP.self.onClick.Set(()=>
            {
                if (hero == null || ComponentHelper.IsEmptyOrDisposed(hero) || hero.isDead)
                {
                    return;
                }
                // Moves MaxHPBase by 500 each press. Nothing here clamps the result, so repeated
                // presses can take it below zero.
                int maxhp = hero.numericCom.GetAsInt(NumericType.MaxHPBase);
                maxhp -= 500;
                hero.numericCom.Set(NumericType.MaxHPBase, maxhp);
            });

            mainpanelCom.mainPanel.GMCom.AddMaxHP.self.onClick.Set(()=>
            {
                if (hero == null || ComponentHelper.IsEmptyOrDisposed(hero) || hero.isDead)
                {
                    return;
                }
                int maxhp = hero.numericCom.GetAsInt(NumericType.MaxHPBase);
                maxhp += 500;
                hero.numericCom.Set(NumericType.MaxHPBase, maxhp);
            });

            mainpanelCom.mainPanel.GMCom.SubDamage.self.onClick.Set(()=>
            {
                if (hero == null || ComponentHelper.IsEmptyOrDisposed(hero) || hero.isDead)
                {
                    return;
                }
                // The two damage buttons use different steps, 100 down and 300 up. One press of
                // each leaves DamageBase 200 higher.
                int damage = hero.numericCom.GetAsInt(NumericType.DamageBase);
                damage -= 100;
                hero.numericCom.Set(NumericType.DamageBase, damage);
            });

            mainpanelCom.mainPanel.GMCom.AddDamage.self.onClick.Set(()=>
            {
                if (hero == null || ComponentHelper.IsEmptyOrDisposed(hero) || hero.isDead)
                {
                    return;
                }
                int damage = hero.numericCom.GetAsInt(NumericType.DamageBase);
                damage += 300;
                hero.numericCom.Set(NumericType.DamageBase, damage);
            });

            mainpanelCom.mainPanel.GMCom.SubSpeed.self.onClick.Set(()=>
            {
                if (hero == null || ComponentHelper.IsEmptyOrDisposed(hero) || hero.isDead)
                {
                    return;
                }
                // Attack speed uses the same uneven steps as damage: 100 down, 300 up.
                int speed = hero.numericCom.GetAsInt(NumericType.AttackSpeedAdd);
                speed -= 100;
                hero.numericCom.Set(NumericType.AttackSpeedAdd, speed);
            });

            mainpanelCom.mainPanel.GMCom.AddSpeed.self.onClick.Set(()=>
            {
                if (hero == null || ComponentHelper.IsEmptyOrDisposed(hero) || hero.isDead)
                {
                    return;
                }
                int speed = hero.numericCom.GetAsInt(NumericType.AttackSpeedAdd);
                speed += 300;
                hero.numericCom.Set(NumericType.AttackSpeedAdd, speed);
            });

            mainpanelCom.mainPanel.GMCom.SubCriticalP.self.onClick.Set(()=>
            {
                if (hero == null || ComponentHelper.IsEmptyOrDisposed(hero) || hero.isDead)
                {
                    return;
                }
                // Critical hit percent moves by 20 in both directions and is not clamped.
                int percent = hero.numericCom.GetAsInt(NumericType.CriticalHitPercentBase);
                percent -= 20;
                hero.numericCom.Set(NumericType.CriticalHitPercentBase, percent);
            });
            
            mainpanelCom.mainPanel.GMCom.AddCriticalP.self.onClick.Set(()=>
            {
                if (hero == null || ComponentHelper.IsEmptyOrDisposed(hero) || hero.isDead)
                {
                    return;
                }
                int percent = hero.numericCom.GetAsInt(NumericType.CriticalHitPercentBase);
                percent += 20;
                hero.numericCom.Set(NumericType.CriticalHitPercentBase, percent);
            });

            mainpanelCom.mainPanel.GMCom.SubCriticalD.self.onClick.Set(()=>
            {
                if (hero == null || ComponentHelper.IsEmptyOrDisposed(hero) || hero.isDead)
                {
                    return;
                }
                // Critical hit damage moves by 50 in both directions.
                int criticalDamage = hero.numericCom.GetAsInt(NumericType.CriticalHitDamageBase);
                criticalDamage -= 50;
                hero.numericCom.Set(NumericType.CriticalHitDamageBase, criticalDamage);
            });

            mainpanelCom.mainPanel.GMCom.AddCriticalD.self.onClick.Set(()=>
            {
                if (hero == null || ComponentHelper.IsEmptyOrDisposed(hero) || hero.isDead)
                {
                    return;
                }
                int criticalDamage = hero.numericCom.GetAsInt(NumericType.CriticalHitDamageBase);
                criticalDamage += 50;
                hero.numericCom.Set(NumericType.CriticalHitDamageBase, criticalDamage);
            });
        }

        #region 游戏记录检测(读档)

        /// <summary>
        /// The continue button is shown only when the HasGameRecord key exists and holds a non-zero
        /// value; SaveGameData writes 1. The click handler is bound only when the button is shown.
        /// </summary>
        public void CheckGameRecord()
        {
            if (!PlayerPrefs.HasKey("HasGameRecord"))
            {
                mainpanelCom.mainPanel.StartCom.ContinueLastTurnBtn.Visible = false;
                return;
            }
            
            if (PlayerPrefs.GetInt("HasGameRecord") == 0)
            {
                mainpanelCom.mainPanel.StartCom.ContinueLastTurnBtn.Visible = false;
                return;
            }

            mainpanelCom.mainPanel.StartCom.ContinueLastTurnBtn.Visible = true;
            mainpanelCom.mainPanel.StartCom.ContinueLastTurnBtn.self.onClick.Set(ReadRecord);
        }

        /// <summary>
        /// The order of steps matters. CloseCleanPanel runs first because it sets the totals and
        /// WaveIndex to zero, and the saved totals are loaded after it. The entities are created
        /// before equipment, skills and levels are applied, since those steps read hero and
        /// baseBuilding. Keys that are missing read as 0 through GetInt.
        /// </summary>
        public void ReadRecord()
        {
            CloseCleanPanel();
            
            //时间
            int time = PlayerPrefs.GetInt("GameTime");
            //剩余金币
            int gold = PlayerPrefs.GetInt("LeftGold");
            //剩余木材
            int wood = PlayerPrefs.GetInt("LeftWood");
            //成长属性记录
            int hp = PlayerPrefs.GetInt("HeroMaxHP_GrowUp");
            //投石机等级
            int level = PlayerPrefs.GetInt("BaseBuildingLevel");
            //投石机血量
            int leftHP = PlayerPrefs.GetInt("BaseBuildingLeftHP");
            //装备id
            int[] idArr = JsonMapper.ToObject<int[]>(PlayerPrefs.GetString("EquipIdArr"));
            //技能id和level记录
            SkillDataInfo[] skillArr = JsonMapper.ToObject<SkillDataInfo[]>(PlayerPrefs.GetString("SkillDataArr"));

            // Loaded after CloseCleanPanel has cleared the totals, so the saved values are the
            // ones kept.
            AllGold = PlayerPrefs.GetInt("HistoryAllGold");
            AllWood = PlayerPrefs.GetInt("HistoryAllWood");
            AllKillCount = PlayerPrefs.GetInt("HistoryAllKill");

            //设置初始读档值
            OffsetTime = time;
            // OffsetTime carries the saved seconds into StartGameTimeCounter, so the clock
            // continues from the save instead of starting at zero.
            currentGold = gold;
            mainpanelCom.mainPanel.Gold.text = currentGold + "";
            currentWood = wood;
            mainpanelCom.mainPanel.Wood.text = currentWood + "";
            // A placeholder only; the clock's first step, about half a second later, replaces it
            // with the restored time.
            mainpanelCom.mainPanel.GameTime.text = "00:00:00";
            
            InitBattleEntityData();
            
            //生成装备
            EquipmentCom.InitEquipmentSystemByIdArr(idArr);
            
            //生成战斗技能
            for (int i = 0; i < skillArr.Length; i++)
            {
                HeroEntitySystem.AddSkillByInfo(hero,skillArr[i]);
            }
            
            //设置门等级
            baseBuilding.SetLevel(level);
            
            //设置英雄成长生命属性
            hero.MaxHP_GrowUp = hp;
            //更新数值面板
            int maxhp = hero.numericCom.GetAsInt(NumericType.MaxHPBase);
            // Adds the saved growth to the new hero's base. With MaxHPBase 1000 and growth 300,
            // the result is 1300.
            maxhp += hp;
            hero.numericCom.Set(NumericType.MaxHPBase,maxhp);
            
            // Sets HPBase to the derived MaxHP so the restored hero starts at full health.
            hero.numericCom.Set(NumericType.HPBase,hero.numericCom[NumericType.MaxHP]);
            
            // The gate gets back its saved health, not its maximum. This is where a continued save
            // differs from a revival.
            baseBuilding.numericCom.Set(NumericType.HPBase,leftHP);
            
            int waveIndex = PlayerPrefs.GetInt("WaveIndex");
            // Starts waves at the saved index. SaveGameData stores currentWaveIndex exactly as it
            // was.
            HomeArea.StartFirstWaveByIndex(waveIndex,10);
            
            mainpanelCom.mainPanel.GlobalMaskCtrl.selectedIndex = 1;

            // Each run gets a new token source. GameOver disposes it, which ends this run's tip
            // loop.
            tipSource = ComponentFactory.Create<ETCancellationTokenSource>();
            StartCheckSkillLevelUpTipQueue().Coroutine();
            
            // The challenge cooldown data is optional. It is restored only when the key exists and
            // the parsed array holds at least one entry.
            if (PlayerPrefs.HasKey("ChallengeCDDict"))
            {
                JsonData[] cdDataArr = JsonMapper.ToObject<JsonData[]>(PlayerPrefs.GetString("ChallengeCDDict"));
                if (cdDataArr != null && cdDataArr.Length > 0)
                {
                    Game.Scene.GetComponent<ChallengeTimeComponent>().StartChallengeTimeByData(cdDataArr);
                }
            }
            
            // Started last, after every restore step, so the offset it reads is already in place.
            StartGameTimeCounter();
        }
        
        #endregion
        
        /// <summary>
        /// Deletes the loss snapshot first so a new run cannot be revived from an older loss. It
        /// then builds new entities with default equipment, and the first wave starts through the
        /// wave timer with 10 as its argument.
        /// </summary>
        public void StartGame()
        {
            ClearAllLoseRecord();
            mainpanelCom.mainPanel.StartCom.RebornPrizeBtn.Visible = false;
            CloseCleanPanel();
            mainpanelCom.mainPanel.GameTime.text = "00:00:00";
            InitBattleEntityData();

            EquipmentCom.InitEquipmentSystem();
            
            // Here OffsetTime is 0, because StartGameTimeCounter sets it back to 0 after each use,
            // so the new clock starts at zero.
            HomeArea.StartNextWaveTimer(10);
            
            mainpanelCom.mainPanel.GlobalMaskCtrl.selectedIndex = 1;

            tipSource = ComponentFactory.Create<ETCancellationTokenSource>();
            StartCheckSkillLevelUpTipQueue().Coroutine();
            StartGameTimeCounter();
        }

        
        
        /// <summary>
        /// 计时器计时
        /// </summary>
        public void StartGameTimeCounter()
        {
            // A looping tween from 0 to 1 every 0.5 seconds acts only as a ticker. Each completed
            // step recomputes GameTime from Time.time, so how many steps have run does not change
            // the value shown. The tween is not auto-killed; GameOver kills it.
            int start = 0;
            int end = 1;
            
            // Moves the start back by the restored seconds. With 125 saved seconds and Time.time
            // at 40, StartTime is -85, so at Time.time 41 GameTime is 126. Time.time follows the
            // time scale, so paused time is not counted.
            StartTime = Time.time-OffsetTime;
            GameTimeTween = DOTween.To(() => start, x => start = x, end, 0.5f)
                    .SetLoops(-1)
                    .SetAutoKill(false)
                    .OnStepComplete(() =>
                    {
                        GameTime = (int) (Time.time - StartTime);
                        mainpanelCom.mainPanel.GameTime.text = GetTime(GameTime);
                    });
            //完成读取 重置偏移
            OffsetTime = 0;
        }

        /// <summary>
        /// Formats seconds as hours:minutes:seconds. 3725 gives 01:02:05. TimeSpan.Hours wraps at
        /// 24, so 90000 seconds shows as 01:00:00.
        /// </summary>
        public string GetTime(int time)
        {
            TimeSpan ts = new TimeSpan(0, 0, time);
            return ts.Hours.ToString("00") + ":" + ts.Minutes.ToString("00") + ":" + ts.Seconds.ToString("00");
        }

        
        /// <summary>
        /// Time scale 1 lets Time.time, the game clock and the tweens that use scaled time run
        /// again.
        /// </summary>
        public void ResumeTimeScaleState()
        {
            isStop = false;
            Time.timeScale = 1;
        }

        /// <summary>
        /// Time scale 0 freezes Time.time, so the game clock and damage number tweens stop. Tips
        /// set with SetUpdate(true) keep moving.
        /// </summary>
        public void PauseGame()
        {
            isStop = false;
            Time.timeScale = 0;
        }

        /// <summary>
        /// Creates new hero and gate entities for every run; GameOver disposes the previous ones.
        /// The area index goes back to 0, the home area, to match.
        /// </summary>
        public void InitBattleEntityData()
        {
            hero = ComponentFactory.Create<HeroEntity>();
            baseBuilding = ComponentFactory.Create<BaseBuildingEntity>();
            currentHeroAreaIndex = 0;
        }
        
        /// <summary>
        /// The order matters. JieSuanData and SaveLoseRecord read the hero, the gate and the
        /// equipment, so they run before those are disposed. RefreshDataCom then fills the result
        /// panel from the snapshot. AllGold, AllWood and AllKillCount stay set so the panel can
        /// show them, until CloseCleanPanel clears them.
        /// </summary>
        public void GameOver(bool Win=false)
        {
            Game.Scene.GetComponent<ChallengeTimeComponent>().ClearCache();
            tipSource?.Dispose();
            mainpanelCom.mainPanel.GlobalMaskCtrl.selectedIndex = 0;
            Game.Scene.GetComponent<SkillSelectComponent>().ResetSkillPanel();
            BuffCom.ClearBuff();
            
            
            // Copies the wave, hero stats, equipment ids and skills into fields before the
            // entities are disposed.
            JieSuanData();
            
            if (Win)
            {
                mainpanelCom.mainPanel.StartCom.RebornBtn.Visible = false;
                WinGame();
            }
            else
            {
                LoseGame();
                //设置复活按钮
                mainpanelCom.mainPanel.StartCom.RebornBtn.Visible = true;
                SaveLoseRecord();
                // This handler only asks for an ad with the given event key. No restoring happens
                // in this method.
                mainpanelCom.mainPanel.StartCom.RebornBtn.self.onClick.Set(() =>
                {
                    //观看广告
                    Game.Scene.GetComponent<CSJADComponent>().ShowAdEntity("RebornVideoPrizeEvent");
                });
                
            }

            RefreshDataCom();

            //清楚游戏中的实体数据
            hero?.Dispose();
            hero = null;
            baseBuilding?.Dispose();
            baseBuilding = null;
            //清除战场怪物实体数据
            Game.Scene.GetComponent<GlobalAreaComponent>().ClearCache();
            //清楚局内装备
            EquipmentCom.ClearCache();
            
            mainpanelCom.mainPanel.BottomCom.BottomBtnCtrl.selectedIndex = 0;
            isStop = false;
            
            // Stops the looping ticker. The next run's StartGameTimeCounter creates a new one.
            GameTimeTween.Kill();
            GameTime = 0;
            currentGold = 0;
            currentWood = 0;
            mainpanelCom.mainPanel.Gold.text = 0.ToString();
            mainpanelCom.mainPanel.Wood.text = 0.ToString();
            // Checks the saves again, so the continue button reflects any save made during the run
            // that just ended.
            CheckGameRecord();
            
            mainpanelCom.mainPanel.MonsterViewCtrl.selectedIndex = 0;
        }

        /// <summary>
        /// The hero takes the hit only while alive and in the home area (index 0). Otherwise the
        /// gate takes it; for example, with the hero in area 2, all damage goes to the gate.
        /// </summary>
        public void MonsterAttack(int damage)
        {
            if (currentHeroAreaIndex == 0&&!hero.isDead)
            {
                hero.TakeDamage(damage);
            }
            else
            {
                baseBuilding.TakeDamage(damage);
            }
           
        }

        /// <summary>
        /// 怪物点特殊技能，直接攻击英雄
        /// </summary>
        /// <param name="damage"></param>
        public void MonsterAttackHero(int damage)
        {
            // Hits the hero whatever area it is in and whether or not it is alive; hero must not
            // be null.
            hero.TakeDamage(damage);
        }

        public void ShowSkillLevelUpTip(BaseSkillConfigEntity skillEntity)
        {
            // The tip is created hidden and not touchable, then queued. The tip loop shows one
            // queued tip every 500 ms, so several level-ups at once appear one after another.
            FUISkillTipCom fuiTip = FUISkillTipCom.CreateInstance();
            mainpanelCom.mainPanel.Add(fuiTip);
            fuiTip.SkillTipText.text = skillEntity.config.DisplayName + " 已升至" + skillEntity.level + "级";
            fuiTip.Visible = false;
            fuiTip.self.touchable = false;
            //加入展示队列中
            SkillLevelUpTipQue.Enqueue(fuiTip);
            
            //在界面上更新当前技能的文字描述 代表效果变更
            hero.GetComponent<HeroSkillComponent>().UpdateCurrentSkillDesc();
        }

        /// <summary>
        /// 获得伐木资源的样式表现
        /// </summary>
        public void ShowGetMatTween(int MatId, int Count)
        {
            // An unknown material id returns without showing anything. Stopping the transition
            // before playing it restarts it if a tip is already running.
            var matInfo = configCom.Get(typeof(MaterialResConfig), MatId) as MaterialResConfig;
            if (matInfo == null)
            {
                return;
            }

            mainpanelCom.mainPanel.GetMatTween.Stop();
            //描述文本展示
            mainpanelCom.mainPanel.MatTip.text = matInfo.MatName + "x" + Count;
            mainpanelCom.mainPanel.GetMatTween.Play();
        }

        //监测队列尾部的显示
        public async ETTask StartCheckSkillLevelUpTipQueue()
        {
            // Checks the queue every 500 ms and shows at most one tip per check. Three tips queued
            // together appear at about 0.5, 1.0 and 1.5 seconds.
            TimerComponent timer = Game.Scene.GetComponent<TimerComponent>();
            bool state = true;
            // When the token is cancelled, state becomes false so the loop exits at its next
            // check, and every tip still waiting is disposed so none stays on the panel.
            tipSource.Token.Register(() =>
            {
                state = false;
                while (SkillLevelUpTipQue.Count>0)
                {
                    FUISkillTipCom tip = SkillLevelUpTipQue.Dequeue();
                    tip?.Dispose();
                }
                SkillLevelUpTipQue.Clear();
            });
            while (state)
            {
                await timer.WaitAsync(500,tipSource.Token);
                
                if (SkillLevelUpTipQue.Count>0)
                {
                    var tip = SkillLevelUpTipQue.Dequeue();
                    tip.Visible = true;
                    // Slides the tip's y from 470 to 370 at x 322 over 2 seconds, then disposes
                    // it. SetUpdate(true) ignores the time scale, so the tip still moves while the
                    // game is paused.
                    int start = 470;
                    int end = 370;
                    DOTween.To(() => start, x => start = x, end, 2f)
                        .SetAutoKill(true).OnUpdate(() =>
                        {
                            //更新UI位置
                            tip.self.position = new Vector3(322, start);
                        }).SetUpdate(true).OnComplete(() =>
                        {
                            tip?.Dispose();
                        });
                }
            }
        }

        public void SkillExecuteTip(BaseSkillConfigEntity skillEntity)
        {
            // Shows the name of the skill being cast. Center places the tip, and the random
            // position set below replaces it.
            FUISkillTipCom tip = FUISkillTipCom.CreateInstance();
            
            //显示大厅内移动的Tip
            mainpanelCom.mainPanel.Add(tip);
            tip.self.Center();

            tip.SkillTipText.text = skillEntity.config.DisplayName;
            tip.Visible = true;
            tip.self.touchable = false;
            
            int min = 260;
            int max = 800;
            // Picks x by subtracting 218 from a random value between 260 and 800; a roll of 500
            // gives x 282.
            int x_pos = RandomHelper.RandomNumber(min, max) - 218;
            // The tip rises from 60 to 90 units above the hero's blood bar over 2 seconds, ignores
            // the time scale, and is then disposed.
            float y_start =  mainpanelCom.mainPanel.HeroBlood.self.position.y-60;
            float y_end =  mainpanelCom.mainPanel.HeroBlood.self.position.y-90;
            tip.self.position = new Vector3(x_pos, y_start);
            DOTween.To(() => y_start, x => y_start = x, y_end, 2f)
                .SetAutoKill(true).OnUpdate(() =>
                {
                    //更新UI位置
                    tip.self.position = new Vector3(x_pos, y_start);
                }).SetUpdate(true).OnComplete(() =>
                {
                    tip.Dispose();
                });
        }

        public void ShowDamageTip(int damage,Vector2 from,Vector2 to, bool isCritical)
        {
            FUIDamageTipCom tip = FUIDamageTipCom.CreateInstance();
            // Sets the start position before the tip is added, so it appears at from.
            tip.self.position = from;
            mainpanelCom.mainPanel.Add(tip);
            tip.DamageTipText.text = "-" + damage;
            tip.self.touchable = false;
            //位移
            Vector2 end = to;
            Tweener scaleTween = null;
            // A critical hit also scales the tip from 1 to 2 over the same 0.5 seconds as the
            // move. Both tweens use Normal update, so they follow the time scale and freeze during
            // a pause.
            if (isCritical)
            {
                Vector2 scaleV = Vector2.one;
                Vector2 endV = new Vector2(2, 2);
                scaleTween = DOTween.To(() => scaleV, x => scaleV = x, endV, 0.5f).SetEase(Ease.OutExpo).SetUpdate(UpdateType.Normal).OnUpdate(() =>
                {
                    tip.self.scale = scaleV;
                    
                }).SetAutoKill(true);
            }
            DOTween.To(() => from, x => from = x, end, 0.5f).SetEase(Ease.OutExpo).SetUpdate(UpdateType.Normal).OnUpdate(() =>
            {
                tip.self.position = from;
                
            }).SetAutoKill(true).OnComplete(() =>
            {
                // The move finishes at the same time as the scale, so the scale tween may still be
                // active. Killing it first stops its OnUpdate from touching the tip after the tip
                // is disposed.
                if (scaleTween!=null&&scaleTween.IsActive())
                {
                    scaleTween.Kill();
                }
                tip.Dispose();
            });
            
        }

        /// <summary>
        /// Adds the error tip to the config panel and raises it 40 units from SaveErrorTipPos over
        /// 0.8 seconds. It ignores the time scale because the config panel is used while PauseGame
        /// holds the time scale at 0.
        /// </summary>
        public void ShowErrorTip(string msg)
        {
            FUIErrorTip tip = FUIErrorTip.CreateInstance();
            mainpanelCom.mainPanel.ConfigCom.Add(tip);
            tip.Visible = true;
            tip.TipText.text = msg;

            //显示大厅内移动的Tip
            Vector3 pos = mainpanelCom.mainPanel.ConfigCom.SaveErrorTipPos.position;
            var x_start = pos.x;
            var y_start = pos.y;
            var y_end = pos.y-40;
            tip.self.position = new Vector3(x_start, y_start);
            DOTween.To(() => y_start, x => y_start = x, y_end, 0.8f).SetAutoKill(true).OnUpdate(() =>
            {
                //更新UI位置
                tip.self.position = new Vector3(x_start, y_start);
            }).SetUpdate(true).OnComplete(() =>
            {
                tip.Dispose();
            });
        }

        #region 游戏进度存档
        /// <summary>
        /// Deletes every key named in RecordArray, then writes the current run. It reads hero and
        /// baseBuilding directly, so it needs a run in progress; both are null after GameOver.
        /// HasGameRecord set to 1 is what CheckGameRecord looks for.
        /// </summary>
        public void SaveGameData()
        {
            //删除过去记录
            for (int i = 0; i < CommonStringValue.RecordArray.Length; i++)
            {
                if (PlayerPrefs.HasKey(CommonStringValue.RecordArray[i]))
                {
                    PlayerPrefs.DeleteKey(CommonStringValue.RecordArray[i]);
                }
            }
            //保存进度
            //波数记录
            PlayerPrefs.SetInt("WaveIndex", HomeArea.currentWaveIndex);
            //游戏时间
            PlayerPrefs.SetInt("GameTime", GameTime);
            //剩余金币
            PlayerPrefs.SetInt("LeftGold",currentGold);
            //历史金币
            PlayerPrefs.SetInt("HistoryAllGold", AllGold);
            //剩余木材
            PlayerPrefs.SetInt("LeftWood", currentWood);
            //历史木材
            PlayerPrefs.SetInt("HistoryAllWood", AllWood);
            //击杀总数
            PlayerPrefs.SetInt("HistoryAllKill", AllKillCount);
            //英雄成长属性
            PlayerPrefs.SetInt("HeroMaxHP_GrowUp", hero.MaxHP_GrowUp);
            //投石机等级
            PlayerPrefs.SetInt("BaseBuildingLevel", baseBuilding.Level);
            //投石机当前血量
            PlayerPrefs.SetInt("BaseBuildingLeftHP", baseBuilding.numericCom[NumericType.HP]);
            //储存已装备装备的类型存下数据
            int[] equipIdArr = EquipmentCom.GetEquipmentIdArr();
            // Written with JsonHelper and read back with LitJson's JsonMapper in ReadRecord, so
            // the two formats have to stay compatible.
            PlayerPrefs.SetString("EquipIdArr", JsonHelper.ToJson(equipIdArr));
            //储存已学习的技能的类型的类型存下数据
            List<SkillDataInfo> skillIdArr = hero.GetComponent<HeroSkillComponent>().GetSkillIdArr();
            PlayerPrefs.SetString("SkillDataArr", JsonHelper.ToJson(skillIdArr));
            //储存挑战次数的cd记录
            string jsonStr = Game.Scene.GetComponent<ChallengeTimeComponent>().GetChallengeTimeData();
            // Stores the cooldown data as a JSON string. ReadRecord parses it as an array and
            // restores it only when the array is not empty.
            PlayerPrefs.SetString("ChallengeCDDict",jsonStr);
            //记录置一 表示有过游戏
            PlayerPrefs.SetInt("HasGameRecord", 1);
        }

        #endregion

        #region 单局结算

        
        
        /// <summary>
        /// 将存活时间记录
        /// 在退出后读取 onExit方法在此时无法使用
        /// </summary>
        public void JieSuanData()
        {
            //获得波数
            WaveIndex = HomeArea.currentWaveIndex;
            //获得属性信息
            info = hero.GetPropertyData();
            //装备信息
            EquipIdArr = EquipmentCom.GetEquipmentIdArr();
            //技能信息
            SkillIdArr = hero.GetComponent<HeroSkillComponent>().GetSkillIdArr();
        }

        /// <summary>
        /// 刷新结算数据组件
        /// </summary>
        public void RefreshDataCom()
        {
            // Builds the result panel from the snapshot fields, not from live entities. 3725
            // seconds shows as 总时长:01:02:05.
            mainpanelCom.mainPanel.DataCom.GameTime.text = "总时长:" + GetTime(GameTime);
            
            
            //状态栏数据
            ConfigComponent configCom = Game.Scene.GetComponent<ConfigComponent>();
            for (int i = 0; i < EquipIdArr.Length; i++)
            {
                // Every id must exist in the equipment table, because the lookup result is used
                // directly. Slot i shows the name for EquipIdArr[i].
                var equipmentConfig = configCom.Get(typeof(EquipmentResConfig), EquipIdArr[i]) as EquipmentResConfig;
                EquipItemArr[i].title.text = equipmentConfig.EquimentName;
            }
            
            //技能栏数据
            for (int i = 0; i < SkillIdArr.Count; i++)
            {
                var skillConfig = configCom.Get(typeof(SkillResConfig), SkillIdArr[i].SkillId) as SkillResConfig;
                // Rows come from the list's pool and are also kept in SkillItemList, so
                // CloseCleanPanel can dispose them.
                FUISkillItem fuiItem = FUISkillItem.Create(mainpanelCom.mainPanel.DataCom.SkillList.AddItemFromPool());

                SkillItemList.Add(fuiItem);
                
                //文字显示
                fuiItem.SkillNameText.text = skillConfig.DisplayName;
            }
            
            //总结数据栏
            string str = $"{WaveIndex}波进攻\n金币 {AllGold}\n击杀 {AllKillCount}\n最大生命" +
                         $"值:{info.MaxHP}\n攻击力:{info.Damage}\n护甲:{info.Defence}\n攻击速度:{info.AttackSpeed}\n暴击率:{info.CriticalHitPercent}\n暴击伤害:{info.CriticalHitDamage}";
            // Writes the summary: wave index, gold and kill totals, then the hero stats from the
            // snapshot, one value per line.
            mainpanelCom.mainPanel.DataCom.PropertyInfo.text = str;
            
            // Shown only after every field is filled in, so the panel never appears half-built.
            mainpanelCom.mainPanel.DataCom.Visible = true;
        }

        /// <summary>
        /// Hides the result panel, blanks the five slot titles, removes the skill rows and clears
        /// the run totals. Because it clears AllGold, AllWood and AllKillCount, both load methods
        /// call it before they read the saved totals.
        /// </summary>
        public void CloseCleanPanel()
        {
            //关闭数据展示窗口
            mainpanelCom.mainPanel.DataCom.Visible = false;

            //清除状态栏数据
            for (int i = 0; i < EquipItemArr.Length; i++)
            {
                EquipItemArr[i].title.text = "";
            }
            
            //清楚技能栏
            for (int i = 0; i < SkillItemList.Count; i++)
            {
                SkillItemList[i].self.title = "";
                // Each row is disposed and then the list is cleared, so a later RefreshDataCom
                // does not add rows on top of old ones.
                SkillItemList[i].Dispose();
            }
            SkillItemList.Clear();
            // Returns any children still on the list to its pool, so AddItemFromPool can reuse
            // them next time.
            mainpanelCom.mainPanel.DataCom.SkillList.RemoveChildrenToPool();
            
            //清除结算数据栏
            mainpanelCom.mainPanel.DataCom.PropertyInfo.text = "";
            
            WaveIndex = 0;
            AllGold = 0;
            AllWood = 0;
            AllKillCount = 0;
        }

        /// <summary>
        /// GameOver calls exactly one of WinGame or LoseGame, based on Win, before RefreshDataCom
        /// shows the panel.
        /// </summary>
        public void WinGame()
        {
            mainpanelCom.mainPanel.DataCom.GameOverTip.text = "恭喜通关!";
        }

        public void LoseGame()
        {
            mainpanelCom.mainPanel.DataCom.GameOverTip.text = "遗憾失败!";
        }

        #endregion
        #region 失败复活临时记录

        /// <summary>
        /// Writes a loss snapshot under keys starting with LoseHeader. The wave is stored one step
        /// back and never below 0: index 7 stores 6, and index 0 stores 0. The gate's health is not
        /// stored, and ReadLoseRecord fills it to its maximum instead.
        /// </summary>
        public void SaveLoseRecord()
        {
            PlayerPrefs.SetInt("LoseHeaderWaveIndex", Math.Max(HomeArea.currentWaveIndex-1, 0));
            PlayerPrefs.SetInt("LoseHeaderGameTime", GameTime);
            PlayerPrefs.SetInt("LoseHeaderLeftGold", currentGold);
            PlayerPrefs.SetInt("LoseHeaderHistoryAllGold", AllGold);
            PlayerPrefs.SetInt("LoseHeaderLeftWood", currentWood);
            PlayerPrefs.SetInt("LoseHeaderHistoryAllWood", AllWood);
            PlayerPrefs.SetInt("LoseHeaderHistoryAllKill", AllKillCount);
            PlayerPrefs.SetInt("LoseHeaderHeroMaxHP_GrowUp", hero.MaxHP_GrowUp);
            PlayerPrefs.SetInt("LoseHeaderBaseBuildingLevel", baseBuilding.Level);
            string equipArr = JsonHelper.ToJson(EquipmentCom.GetEquipmentIdArr());
            PlayerPrefs.SetString("LoseHeaderEquipIdArr", equipArr);
            string skillArr = JsonHelper.ToJson(hero.GetComponent<HeroSkillComponent>().GetSkillIdArr());
            PlayerPrefs.SetString("LoseHeaderSkillDataArr", skillArr);
        }

        /// <summary>
        /// Builds each key as LoseHeader plus a name from RebornArray. Any key that SaveLoseRecord
        /// writes is deleted here only if its name is listed in RebornArray.
        /// </summary>
        public void ClearAllLoseRecord()
        {
            for (int i = 0; i < CommonStringValue.RebornArray.Length; i++)
            {
                if (PlayerPrefs.HasKey("LoseHeader"+CommonStringValue.RebornArray[i]))
                {
                    PlayerPrefs.DeleteKey("LoseHeader"+CommonStringValue.RebornArray[i]);
                }
            }
        }
        
        /// <summary>
        /// Restores in the same order as ReadRecord: first clear the panel, then create the
        /// entities, then apply equipment, skills, the gate level and the hero's growth. Waves, the
        /// clock and deleting the snapshot wait until the revival skill panel calls back.
        /// </summary>
        public void ReadLoseRecord()
        {
            CloseCleanPanel();
            int time = PlayerPrefs.GetInt("LoseHeaderGameTime");
            int gold = PlayerPrefs.GetInt("LoseHeaderLeftGold");
            int wood = PlayerPrefs.GetInt("LoseHeaderLeftWood");
            int hp = PlayerPrefs.GetInt("LoseHeaderHeroMaxHP_GrowUp");
            int level = PlayerPrefs.GetInt("LoseHeaderBaseBuildingLevel");
            int[] idArr = JsonMapper.ToObject<int[]>(PlayerPrefs.GetString("LoseHeaderEquipIdArr"));
            SkillDataInfo[] skillArr = JsonMapper.ToObject<SkillDataInfo[]>(PlayerPrefs.GetString("LoseHeaderSkillDataArr"));
            AllGold = PlayerPrefs.GetInt("LoseHeaderHistoryAllGold");
            AllWood = PlayerPrefs.GetInt("LoseHeaderHistoryAllWood");
            AllKillCount = PlayerPrefs.GetInt("LoseHeaderHistoryAllKill");

            //设置初始读档值
            OffsetTime = time;
            currentGold = gold;
            mainpanelCom.mainPanel.Gold.text = currentGold + "";
            currentWood = wood;
            mainpanelCom.mainPanel.Wood.text = currentWood + "";
            mainpanelCom.mainPanel.GameTime.text = "00:00:00";
            
            InitBattleEntityData();
            
            //生成装备
            EquipmentCom.InitEquipmentSystemByIdArr(idArr);
            
            //生成战斗技能
            for (int i = 0; i < skillArr.Length; i++)
            {
                HeroEntitySystem.AddSkillByInfo(hero,skillArr[i]);
            }
            
            //设置门等级
            baseBuilding.SetLevel(level);
            
            //设置英雄成长生命属性
            hero.MaxHP_GrowUp = hp;
            //更新数值面板
            int maxhp = hero.numericCom.GetAsInt(NumericType.MaxHPBase);
            maxhp += hp;
            hero.numericCom.Set(NumericType.MaxHPBase,maxhp);
            
            hero.numericCom.Set(NumericType.HPBase,hero.numericCom[NumericType.MaxHP]);
            
            // Unlike ReadRecord, the gate starts at full MaxHP, since the snapshot holds no gate
            // health.
            baseBuilding.numericCom.Set(NumericType.HPBase,baseBuilding.numericCom[NumericType.MaxHP]);
            
            mainpanelCom.mainPanel.GlobalMaskCtrl.selectedIndex = 1;

            tipSource = ComponentFactory.Create<ETCancellationTokenSource>();
            StartCheckSkillLevelUpTipQueue().Coroutine();
            
            // The callback starts waves from the stored, already reduced index, deletes the
            // snapshot and then starts the clock. OffsetTime keeps the restored seconds until
            // then, and the time spent on the skill panel is not counted.
            Game.Scene.GetComponent<SkillSelectComponent>().ShowRebornSkillPanel(()=>{
                int waveIndex = PlayerPrefs.GetInt("LoseHeaderWaveIndex");
                HomeArea.StartFirstWaveByIndex(waveIndex, 10);
                ClearAllLoseRecord();
                StartGameTimeCounter();
            });
            
            
        }
        #endregion
        #region 战场逻辑
        
        //开启对应区域
        public void OpenAreaBtn(int targetArea)
        {
            // Opens the area at that index in AreaCom.
            AreaCom[targetArea].OpenArea();
        }

        public void HeroTranslateArea(int targetArea)
        {
            // A dead hero cannot change area. DeadReturnHome handles that case without this check.
            if (hero.isDead)
            {
                //如果英雄死亡 不让该方法实现
                return;
            }
            //跳转区域合法性检测
            mainpanelCom.mainPanel.MonsterViewCtrl.selectedIndex = targetArea;
            //移出区域
            AreaCom[currentHeroAreaIndex].EnterArea(false);
            //进入战场
            AreaCom[targetArea].EnterArea(true);
            // Updated only after the old area has been left, because leaving uses the old index.
            // Moving to the area the hero is already in leaves it and enters it again.
            currentHeroAreaIndex = targetArea;
            //重置相应target
            hero.GetComponent<HeroAttackComponent>().AttackTarget = null;
        }

        /// <summary>
        /// Sends the hero back to area 0 without checking isDead, so it also works while the hero
        /// is dead. It clears the attack target the same way HeroTranslateArea does.
        /// </summary>
        public void DeadReturnHome()
        {
            mainpanelCom.mainPanel.MonsterViewCtrl.selectedIndex = 0;
            AreaCom[currentHeroAreaIndex].EnterArea(false);
            //进入战场
            AreaCom[0].EnterArea(true);
            currentHeroAreaIndex = 0;
            hero.GetComponent<HeroAttackComponent>().AttackTarget = null;
        }

        //英雄当前所在区域获得pos0的位置的target
        public bool HeroCheckPos0Target(out GameUnit entity)
        {
            // Returns true when the hero's current area gives back a target; entity is then that
            // target, otherwise null.
            entity = AreaCom[currentHeroAreaIndex].HeroGetTarget();

            return entity != null;
        }

        //检测英雄当前所在区域的公共攻击形状内的所有实体
        public MonsterEntity[] HeroCheckPosAllTarget(int pos)
        {
            return AreaCom[currentHeroAreaIndex].HeroGetAllTargetByPos(pos);
        }

        public AreaBaseComponent GetCurrentArea()
        {
            return AreaCom[currentHeroAreaIndex];
        }

        public MonsterEntity[] GetPos0TargetArr()
        {
            // Only the home area returns monsters here. Any other area returns null, so callers
            // must check the result.
            if (currentHeroAreaIndex == 0)
            {
                return HomeArea.GetPosXMonsterArr(0);
            }

            return null;
        }
        #endregion
        #region 资源逻辑

        /// <summary>
        /// 增加金币奖励
        /// </summary>
        /// <param name="gold"></param>
        public void DeadPrize(int gold)
        {
            // Every call counts as one kill, whatever the amount. Two calls of 30 add 60 to
            // currentGold and AllGold and 2 to AllKillCount. Spending never lowers AllGold.
            currentGold += gold;
            AllGold += gold;
            AllKillCount++;
            mainpanelCom.mainPanel.Gold.text = currentGold + "";
        }

        /// <summary>
        /// 判断是否足够花费金币
        /// </summary>
        /// <param name="prize"></param>
        /// <returns></returns>
        public bool isGoldCheap(int prize)
        {
            // True when the current gold covers the price, including an exact match: 100 gold
            // against a price of 100 is true.
            return currentGold >= prize;
        }

        /// <summary>
        /// 花费金钱
        /// </summary>
        /// <returns></returns>
        public bool CostGold(int prize)
        {
            // When gold is short, nothing changes and the method returns false, so callers can use
            // the result to decide whether to go ahead.
            if (isGoldCheap(prize))
            {
                currentGold -= prize;
                mainpanelCom.mainPanel.Gold.text = currentGold + "";
                return true;
            }

            return false;
        }

        public void AddWood(int wood)
        {
            // Raises current and total wood. Unlike DeadPrize, it does not count a kill.
            currentWood += wood;
            AllWood += wood;
            mainpanelCom.mainPanel.Wood.text = currentWood + "";
        }

        public bool isWoodCheap(int prize)
        {
            return currentWood >= prize;
        }

        public bool CostWood(int prize)
        {
            // Works the same way as CostGold: wood is taken and the text updated only when
            // isWoodCheap allows it; otherwise it returns false.
            if (isWoodCheap(prize))
            {
                currentWood -= prize;
                mainpanelCom.mainPanel.Wood.text = currentWood + "";
                return true;
            }

            return false;
        }
        

        #endregion
        
        
    }
}
