/*
 * The home area runs the main wave battle. A per-second countdown (NextWaveCounter) leads into
 * StartMonsterWave. That method spawns the wave from config 5000 plus the wave number and restarts
 * a per-second checker (LeftCountChecker). When the remaining count reaches zero, the checker ends
 * the battle on the last wave, or starts the next countdown. The field `state` records which phase
 * is running (1 countdown, 0 attack), so Pause and Continue act on the right tween. Other areas
 * read currentWaveIndex from here to pick their own configs.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using DG.Tweening;
using ETModel;
using ETHotfix.HotFixPack;

namespace ETHotfix
{
    [ObjectSystem]
    public class HomeAreaComponentAwakeSystem:AwakeSystem<HomeAreaComponent>
    {
        public override void Awake(HomeAreaComponent self)
        {
            self.Awake();
        }
    }

    [ObjectSystem]
    public class HomeAreaComponentStartSystem :StartSystem<HomeAreaComponent>
    {
        public override void Start(HomeAreaComponent self)
        {
            self.Start();
        }
    }

    public class HomeAreaComponent : AreaBaseComponent
    {
        /// <summary>
        /// Runs once a second for the whole battle (loops -1, never auto-killed) and is paused
        /// between waves.
        /// </summary>
        public Tweener LeftCountChecker;
        public Tweener NextWaveCounter;
        public System.Action WaveEndAction;
        /// <summary>
        /// Extra seconds added once to the next countdown; StartNextWaveTimer resets it to 0.
        /// </summary>
        public int NextWaveDelay;

        public int maxWaveCount;
        public int currentWaveIndex;
        /// <summary>
        /// Set to the wave's Count when the wave starts and decremented per kill in MonsterDead.
        /// </summary>
        public int currentLeftCount;

        public int NextWaveLeftTime;
        public bool IsNextWaveTiming;
        /// <summary>
        /// Seconds of countdown between waves; each countdown step lasts one second.
        /// </summary>
        public int IntervalPerWave;//波次間隔時間
        FUIMainPanel mainPanel;
        public int state;
        public void Awake()
        {
            testOpen = true;
            IntervalPerWave = 15;
            AreaPlaceIndex = 0;
            monsterConfigStartIndex = 5000;
            currentSelectMonsterId = -1;
            IntervalPerMonster = 0.75f;
            // The final wave number is the highest Level among MonsterResConfig entries with Id
            // below 6000.
            foreach (var item in Game.Scene.GetComponent<ConfigComponent>().GetAll(typeof(MonsterResConfig)))
            {
                if (item.Id<6000&&((MonsterResConfig)item).Level>maxWaveCount)
                {
                    maxWaveCount = ((MonsterResConfig)item).Level;
                }
            }
            MonsterDict = new Dictionary<long, MonsterEntity>();
            SeatMonsterList = new List<List<long>>();

            mainPanel = (FUIMainPanel)Game.Scene.GetComponent<FUIComponent>().Get("MainPanel");
            AreaUICom = mainPanel.HomeArea;
            AreaUICom.Pos0.self.sortingOrder = 10;

            for (int i = 0; i < 6; i++)
            {
               SeatMonsterList.Add(new List<long>());
            }



            int start = 0;
            int end = 1;
            LeftCountChecker = DOTween.To(()=>start,x=>start = x,end,1)
            .SetLoops(-1)
            .SetAutoKill(false)
            .OnStepComplete(()=> {
                mainPanel.LeftCount.text = currentLeftCount + "";
                // Triggers only once every monster of the wave has died, e.g. Count 10 needs 10
                // MonsterDead calls.
                if (currentLeftCount == 0)
                {
                    Log.Debug("全部击杀,波数:"+currentWaveIndex+",最大波数:"+maxWaveCount);
                    if (currentWaveIndex == maxWaveCount)
                    {
                        //战斗胜利
                        Game.Scene.GetComponent<BattleComponent>().GameOver(true);
                        return;
                    }
                    else
                    {
                        NextWaveCounter.Kill();
                        // With IntervalPerWave 15 and a delay of 5 from DelayNextWave, the next
                        // countdown lasts 20 s.
                        StartNextWaveTimer(IntervalPerWave+NextWaveDelay);
                    }
                    // Pausing stops the check from firing again until StartMonsterWave restarts
                    // it; ResetTurn then disposes the dead monsters.
                    LeftCountChecker.Pause();
                    ResetTurn();
                }
            });
            // Created paused, so it only starts running with the first wave.
            LeftCountChecker.Pause();
        }

        List<FUIBloodProgress> list = new List<FUIBloodProgress>();
        /// <summary>
        /// After a 200 ms wait, rebuilds the test list with one bar per live monster, showing its
        /// current HP against its config HP; old bars go back to the pool and are disposed first.
        /// </summary>
        public async ETTask TestRefreshMonsterList()
        {
            await Game.Scene.GetComponent<TimerComponent>().WaitAsync(200);
            mainPanel.TestMonsterList.RemoveChildrenToPool();
            foreach (var item in list)
            {
                item.Dispose();
            }
            list.Clear();
            foreach (var item in MonsterDict)
            {
                FUIBloodProgress progress = FUIBloodProgress.GetFormPool(mainPanel.TestMonsterList.AddItemFromPool());
                list.Add(progress);
                progress.self.value = item.Value.numericCom[NumericType.HP];
                progress.self.max = item.Value.config.HP;
            }

        }


        /// <summary>
        /// state 1 means the countdown is active, otherwise a wave is attacking; every live monster
        /// is paused as well.
        /// </summary>
        public void PauseCurrent()
        {
            if (state==1)
            {
                Log.Debug("倒计时暂停");
                NextWaveCounter.Pause();
            }
            else
            {
                Log.Debug("进攻暂停");
                waveTweener.Pause();
            }
            foreach (var item in MonsterDict)
            {
                item.Value?.Pause();
            }
        }

        public void ContinueCurrent()
        {
            if (state == 1)
            {
                Log.Debug("继续倒计时");
                NextWaveCounter.PlayForward();
            }
            else
            {
                Log.Debug("继续进攻");
                waveTweener.PlayForward();
            }
            foreach (var item in MonsterDict)
            {
                item.Value?.Continue();
            }
        }

        public void StartMonsterWave()
        {
            // The index is raised before use, so after StartFirstWaveByIndex(n) the first wave
            // played is n+1.
            currentWaveIndex++;
            mainPanel.LeftCount.visible = true;
            mainPanel.LeftCountTip.visible = true;
            int currentMonsterIndex = monsterConfigStartIndex + currentWaveIndex;
            currentMonsterConfig = (MonsterResConfig)Game.Scene.GetComponent<ConfigComponent>().Get(typeof(MonsterResConfig), currentMonsterIndex);
            monsterCount = currentMonsterConfig.Count;
            currentLeftCount = monsterCount;
            mainPanel.LeftCount.text = currentLeftCount + "";
            AreaUICom.Pos0.LevelText.text = "Lv." + currentMonsterConfig.Level;
            AreaUICom.Pos0.PropertyTip.text = "攻 " + currentMonsterConfig.Damage + "   甲 " + currentMonsterConfig.Defence;
            generateCount = 0;
            int start = 0;
            int end = 1;
            // Loops are Count+5: spawning ends after Count loops, and the extra loops hide the
            // next-wave labels. With Count 10 and 0.75 s, monsters appear from 0.75 s to 7.5 s,
            // and the tween ends at 11.25 s.
            waveTweener = DOTween.To(() => start, x => start = x, end, IntervalPerMonster)
                .SetLoops(monsterCount + 5)
                .SetAutoKill()
                .OnStepComplete(() =>
                {
                    if (generateCount < monsterCount)
                    {
                        MonsterEntity entity = ComponentFactory.Create<MonsterEntity, int, int>(currentMonsterIndex, AreaPlaceIndex);
                        // Home monsters get the home attack component and skip GenerateMonster.
                        entity.AddComponent<HomeAreaMonsterAttackComponent>();
                        MonsterDict.Add(entity.Id, entity);
                        entity.StartMove(0.3f, IntervalPerMonster - 0.3f);
                        generateCount++;
                    }
                    else
                    {
                        if (mainPanel.NextWaveCount.visible)
                        {
                            mainPanel.NextWaveTip.visible = false;
                            mainPanel.NextWaveCount.visible = false;
                        }
                    }
                })
                .OnComplete(() =>
                {
                   
                })
                .OnPlay(() =>
                {
                    Debug.Log("当前波进攻中");
                    state = 0;
                });
            LeftCountChecker.Restart();
        }


        /// <summary>
        /// DelayAction runs when the countdown expires. During a countdown the timer restarts with
        /// the seconds left plus offset, e.g. 7 left and offset 5 gives 12. Otherwise the offset is
        /// saved for the next countdown.
        /// </summary>
        public void DelayNextWave(int offset,Action DelayAction)
        {
            if (IsNextWaveTiming)
            {
                WaveEndAction = DelayAction;
                NextWaveCounter.Kill();
                StartNextWaveTimer(NextWaveLeftTime+offset);
            }
            else
            {
                WaveEndAction = DelayAction;
                NextWaveDelay = offset;
            }
        }

        public void StartFirstWaveByIndex(int WaveIndex,int delay)
        {
            currentWaveIndex = WaveIndex;
            StartNextWaveTimer(delay);
        }

        //开始下一波倒计时-下一波开始
        public void StartNextWaveTimer(int timer)
        {
            int start = 0;
            int end = 1;
            IsNextWaveTiming = true;
            mainPanel.NextWaveTip.visible = true;
            mainPanel.NextWaveCount.visible = true;
            NextWaveLeftTime = timer;
            mainPanel.NextWaveCount.text = timer+"";
            NextWaveDelay = 0;
            NextWaveCounter = DOTween.To(() => start, x => start = x, end, 1)
                .SetLoops(timer + 3)
                .SetAutoKill(false)
                .OnPlay(()=> {
                    state = 1;
                    mainPanel.NextWaveTip.text = "第" + (currentWaveIndex + 1 ) + "波倒计时:";
                    Debug.Log("下波倒计时中");
                })
                .OnStepComplete(() =>
                {
                    NextWaveLeftTime--;
                    mainPanel.NextWaveTip.text = "第" + (currentWaveIndex + 1) + "波倒计时:";
                    if (NextWaveLeftTime<0)
                    {
                        if (WaveEndAction!=null)
                        {
                            WaveEndAction();
                        }
                        IsNextWaveTiming = false;
                        mainPanel.NextWaveCount.text = "开始进攻";
                        StartMonsterWave();
                        // Paused rather than killed, so the reference stays valid for PauseCurrent
                        // and later Kill calls.
                        NextWaveCounter.Pause();
                        WaveEndAction = null;
                    }
                    else
                    {
                        mainPanel.NextWaveCount.text = NextWaveLeftTime + "";
                    }
                });
            NextWaveCounter.Play();
        }

        /// <summary>
        /// Unlike HeroGetAllTargetByPos, an empty seat gives an empty array, not null.
        /// </summary>
        public MonsterEntity[] GetPosXMonsterArr(int index)
        {
            MonsterEntity[] entityArr = new MonsterEntity[SeatMonsterList[index].Count];
            for (int j = 0; j < entityArr.Length; j++)
            {
                entityArr[j] = MonsterDict[SeatMonsterList[index][j]];
            }
            return entityArr;
        }

        public MonsterEntity GetMonster(long id)
        {
            if (MonsterDict.ContainsKey(id))
            {
                return MonsterDict[id];
            }
            else
            {
                return null;
            }
        }
 
        /// <summary>
        /// Counts monsters in every seat except seat 0.
        /// </summary>
        public int GetCurrentMovingMonsterCount()
        {
            int num = 0;
            for (int i = 1; i < SeatMonsterList.Count; i++)
            {
                num += SeatMonsterList[i].Count;
            }
            return num;
        }

        public override void EnterArea(bool state)
        {
            base.EnterArea(state);
        }

        public override void MonsterDead(long id,int seatIndex)
        {
            base.MonsterDead(id,seatIndex);
            // Decremented even when the id was unknown to the base call; LeftCountChecker reads
            // this value on its next tick.
            currentLeftCount--;
        }

        public override void ResetBattleCacheData()
        {
            base.ResetBattleCacheData();
            WaveEndAction = null;
            NextWaveDelay = 0;
            IsNextWaveTiming = false;
            LeftCountChecker.Pause();
            // The countdown is killed and cleared, and the wave number goes back to 0, so a new
            // battle must start through StartFirstWaveByIndex or StartNextWaveTimer.
            NextWaveCounter.Kill();
            NextWaveCounter = null;
            mainPanel.NextWaveCount.visible = false;
            mainPanel.NextWaveTip.visible = false;
            mainPanel.LeftCountTip.visible = false;
            mainPanel.LeftCount.visible = false;
            currentWaveIndex = 0;
            AreaUICom.Pos0.Visible = false;
            AreaUICom.Pos0.MonsterNameText.text = "";
        }
    }
}
