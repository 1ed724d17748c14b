/*
 * Each map area is a component holding its live monsters by id, the monsters already dead, and one
 * list of monster ids per seat. Seat 0 is the front seat the hero fights: it feeds hero targeting
 * and the Pos0 UI panel. A wave runs as a looping DOTween whose steps each spawn one monster from
 * the current MonsterResConfig, until the config's Count is reached. MonsterDead moves monsters
 * from the live dictionary to DeadList, and ResetTurn disposes both before the next wave.
 * Subclasses set the place index, config start, spawn interval and the seat and UI objects in
 * Awake, before Start registers the area globally.
 */
using System.Collections.Generic;
using System;
using DG.Tweening;
using ETModel;

namespace ETHotfix
{
    public class AreaBaseComponent:Component
    {
        public MonsterResConfig currentMonsterConfig;
        /// <summary>
        /// Running spawn tween of the current wave; ResetTurn kills it while it is still playing.
        /// </summary>
        public Tweener waveTweener;//波次计时器
        //缓存数据
        public Dictionary<long,MonsterEntity> MonsterDict;
        /// <summary>
        /// Monsters removed by MonsterDead wait here and are only disposed at the next ResetTurn.
        /// </summary>
        public List<MonsterEntity> DeadList;
        /// <summary>
        /// Indexed by seat; each inner list holds monster ids in arrival order, and seat 0 is the
        /// one the hero targets.
        /// </summary>
        public List<List<long>> SeatMonsterList;
        public int AreaPlaceIndex;
        /// <summary>
        /// -1 means nothing is selected; ResetTurn restores -1.
        /// </summary>
        public long currentSelectMonsterId;
        public int monsterConfigStartIndex;//此地图下的batch范围
        public ETHotfix.HotFixPack.FUIAreaCom AreaUICom;
        public ETHotfix.HotFixPack.FUIResBtn AreaBtn;
        public HomeAreaComponent HomeAreaCom;
        public float IntervalPerMonster;//生成怪物的时间间隔
        public int monsterCount;//每波怪物数量
        public int generateCount;
        public Tweener testTween;
        public bool testOpen;

        /// <summary>
        /// AreaPlaceIndex must already be set, because it becomes this area's key in
        /// GlobalAreaComponent, and Dictionary.Add throws on a duplicate key.
        /// </summary>
        public virtual void Start()
        {
            DeadList = new List<MonsterEntity>();
            Game.Scene.GetComponent<GlobalAreaComponent>().AddAreaCom(AreaPlaceIndex,this);
            HomeAreaCom = Game.Scene.GetComponent<HomeAreaComponent>();
        }


        public virtual void OpenArea()
        {
            AreaBtn.self.touchable = true;
            AreaBtn.self.alpha = 1;
            // Set replaces any earlier click handler, so calling OpenArea again does not stack
            // ChangeArea calls.
            AreaBtn.self.onClick.Set(()=> {
                Game.Scene.GetComponent<MainPanelComponent>().ChangeArea(AreaPlaceIndex);
            });
        }

        public virtual void EnterArea(bool state)
        {

        }

        /// <summary>
        /// The selected monster wins while it is still alive in MonsterDict; a stale id falls
        /// through to the first monster in seat 0. Either way the choice is stored as the new
        /// selection, and UpdatePos0Blood is passed as the callback that receives current and max
        /// health.
        /// </summary>
        public virtual MonsterEntity HeroGetTarget()
        {
            //有点击时
            if (currentSelectMonsterId != -1)
            {
                if (MonsterDict.ContainsKey(currentSelectMonsterId))
                {
                    MonsterDict[currentSelectMonsterId].SelectTarget(UpdatePos0Blood);
                    return MonsterDict[currentSelectMonsterId];
                }
            }
            //没有点击时
            if (SeatMonsterList[0].Count == 0)
            {
                return null;
            }
            currentSelectMonsterId = SeatMonsterList[0][0];
            MonsterDict[currentSelectMonsterId].SelectTarget(UpdatePos0Blood);
            return MonsterDict[currentSelectMonsterId];
        }

        public virtual MonsterEntity[] HeroGetAllTargetByPos(int pos)
        {
            // An empty seat gives null rather than an empty array, so callers must check for null.
            if (SeatMonsterList[pos].Count==0)
            {
                return null;
            }
            MonsterEntity[] monsterArr = new MonsterEntity[SeatMonsterList[pos].Count];
            for (int i = 0; i < SeatMonsterList[pos].Count; i++)
            {
                monsterArr[i] = MonsterDict[SeatMonsterList[pos][i]];
            }
            return monsterArr;
        }

        public virtual void UpdatePos0Blood(int cur,int max)
        {
            AreaUICom.Pos0.Blood.self.value = cur;
            AreaUICom.Pos0.Blood.self.max = max;
        }

        public virtual void AddMonsterUICard(FUI ui)
        {
            AreaUICom.Add(ui,true);
        }

        /// <summary>
        /// The config id follows the home area's wave counter, e.g. start 5000 and wave 3 give
        /// config 5003.
        /// </summary>
        public virtual int GetMonsterConfigId()
        {
            return monsterConfigStartIndex+HomeAreaCom.currentWaveIndex;
        }

        public virtual void StartRefreshMonster()
        {
            // Clears the previous wave's monsters and tween before the new config is read.
            ResetTurn();
            int currentMonsterIndex = GetMonsterConfigId();
            currentMonsterConfig = (MonsterResConfig)Game.Scene.GetComponent<ConfigComponent>().Get(typeof(MonsterResConfig), currentMonsterIndex);
            generateCount = 0;
            monsterCount = currentMonsterConfig.Count; 
            int start = 0;
            int end = 1;
            // Looping a 0-to-1 tween is used as a timer: each loop lasts IntervalPerMonster, and
            // every loop end may spawn one monster. With Count 3 and 0.5 s there are 4 loops:
            // spawns happen at 0.5, 1.0 and 1.5 s, and the last loop ends at 2.0 s without a
            // spawn.
            waveTweener = DOTween.To(() => start, x => start = x, end, IntervalPerMonster)
                .SetLoops(monsterCount + 1)
                .SetAutoKill()
                .OnStepComplete(() =>
                {
                    if (generateCount < monsterCount)
                    {
                        MonsterEntity entity = ComponentFactory.Create<MonsterEntity, int, int>(currentMonsterIndex, AreaPlaceIndex);
                        entity.AddComponent<ExploreAreaMonsterAttackComponent>();
                        MonsterDict.Add(entity.Id, entity);
                        generateCount++;
                        GenerateMonster(entity);
                        // The two durations add up to IntervalPerMonster, e.g. 0.3 and 0.2 for
                        // 0.5.
                        entity.StartMove(0.3f, IntervalPerMonster - 0.3f);
                    }
                })
                .OnComplete(() =>
                {

                });
        }

        public virtual void GenerateMonster(MonsterEntity entity)
        {
           
        }

        /// <summary>
        /// Both removals are guarded, so an unknown id or wrong seat is ignored; the seat-0 label
        /// and panel are still refreshed.
        /// </summary>
        public virtual void MonsterDead(long id,int seatIndex)
        {
            if (MonsterDict.ContainsKey(id))
            {
                DeadList.Add(MonsterDict[id]);
                MonsterDict.Remove(id);
            }
            if (SeatMonsterList[seatIndex].Contains(id))
            {
                SeatMonsterList[seatIndex].Remove(id);
            }

            if (seatIndex==0)
            {
                AreaUICom.Pos0.MonsterNameText.text = currentMonsterConfig.MonsterName + "x" + SeatMonsterList[0].Count;
                if (SeatMonsterList[0].Count==0)
                {
                    UpdatePos0Blood(0, 0);
                    AreaUICom.Pos0.Visible = false;
                }
            }
        }

        //同一地图开始切换波次
        public virtual void ResetTurn()
        {
            // Kill is only needed while the tween is playing, because SetAutoKill lets a finished
            // wave tween remove itself.
            if (waveTweener!=null&&waveTweener.IsPlaying())
            {
                waveTweener.Kill();
            }

            // Dead monsters are disposed first, then the live ones, and all seat lists are emptied
            // so no stale ids point into the cleared dictionary.
            for (int i = 0; i < DeadList.Count; i++)
            {
                if (DeadList[i] != null && !DeadList[i].IsEmptyOrDisposed())
                {
                    DeadList[i]?.Dispose();
                }
            }
            DeadList.Clear();
            
            foreach (KeyValuePair<long, MonsterEntity> item in MonsterDict)
            {
                item.Value?.Dispose();
            }
            MonsterDict.Clear();

            for (int i = 0; i < SeatMonsterList.Count; i++)
            {
                SeatMonsterList[i].Clear();
            }
            currentSelectMonsterId = -1;
        }

        //重置前置地图怪物数据
        public virtual void ResetBattleCacheData()
        {
            ResetTurn();
        }

        public virtual void MonsterSeatChange(int from,int to,long id)
        {
            // Only a null slot is replaced; `to` must already be a valid index into
            // SeatMonsterList.
            if (SeatMonsterList[to]==null)
            {
                SeatMonsterList[to] = new List<long>();
            }
            if (SeatMonsterList.Count>from&&SeatMonsterList[from].Contains(id))
            {
                SeatMonsterList[from].Remove(id);
            }
            SeatMonsterList[to].Add(id);

            if (to==0)
            {
                UpdatePos0Count();
            }
        }

        /// <summary>
        /// Pos0 is hidden when seat 0 is empty; the labels show the name times the count, plus the
        /// config's damage, defence and level.
        /// </summary>
        public virtual void UpdatePos0Count()
        {
            AreaUICom.Pos0.Visible = SeatMonsterList[0].Count>0;
            AreaUICom.Pos0.MonsterNameText.text = currentMonsterConfig.MonsterName + "x" + SeatMonsterList[0].Count;
            AreaUICom.Pos0.PropertyTip.text = "攻 "+currentMonsterConfig.Damage+"   甲 "+currentMonsterConfig.Defence;
            AreaUICom.Pos0.LevelText.text = "Lv." + currentMonsterConfig.Level;
        }
    }
}
