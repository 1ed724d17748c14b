/*
 * Runs one monster on a battle area. Awake loads the monster config, adds its card to the area at
 * placeIndex and fills a NumericComponent with base stats. StartMove chains DOTween tweens that
 * carry the monster from seat 6 down through seats 5 to 0 and report each seat change to the area
 * component. Every tween is kept in allTweenList so Pause, Continue, Dead and Dispose can reach
 * it. TakeDamage applies defence, updates HP, the card bar and the HPEvent listeners, and calls
 * Dead at zero HP; Dead kills the tweens, disposes the card and notifies GlobalAreaComponent.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using ETModel;
using FairyGUI;
using UnityEngine;


namespace ETHotfix
{
    /// <summary>
    /// Forwards the config index and area place index given at creation to MonsterEntity.Awake.
    /// </summary>
    [ObjectSystem]
    public class MonsterEntityAwakeSystem: AwakeSystem<MonsterEntity,int,int>
    {
        public override void Awake(MonsterEntity self,int index,int placeIndex)
        {
            self.Awake(index,placeIndex);
        }
    }

    public class MonsterEntity : GameUnit
    {
        /// <summary>
        /// 怪物配置
        /// </summary>
        public MonsterResConfig config;

        ///<summary>
        ///怪物座座位位卡片
        ///</summary>
        public HotFixPack.FUIMonsterBtn monsterCard;

        //HP属性调用事件
        public Action<int, int> HPEvent;
        /// <summary>
        /// Area at PlaceIndex that receives the monster card and each seat change.
        /// </summary>
        public AreaBaseComponent AreaCom;
        public BattleComponent battleCom;
        /// <summary>
        /// Every movement tween created, kept so Pause, Continue, Dead and Dispose can reach them.
        /// </summary>
        public List<Tweener> allTweenList;

        /// <summary>
        /// Value the tweens animate; Pos5To1Update copies it into the card's y position.
        /// </summary>
        public float currentPos;
        /// <summary>
        /// Current seat. It is 6 while the card is hidden before entry and counts down to 0.
        /// </summary>
        public int SeatIndex;
        public int PlaceIndex;

        public Action Pos0Event;

        public void Awake(int index,int placeIndex)
        {
            base.Awake();
           allTweenList=new List<Tweener>();
            PlaceIndex = placeIndex;
            battleCom = Game.Scene.GetComponent<BattleComponent>();
            AreaCom=Game.Scene.GetComponent<GlobalAreaComponent>()[placeIndex];
            config = (MonsterResConfig)Game.Scene.GetComponent<ConfigComponent>().Get(typeof(MonsterResConfig), index);


            //怪物卡片UI配置
            monsterCard = HotFixPack.FUIMonsterBtn.CreateInstance();
            // The card stays hidden until Pos6Tween completes.
            monsterCard.Visible = false;

            monsterCard.PropertyTip.text = "攻 " + config.Damage + "   甲 " + config.Defence;
            AreaCom.AddMonsterUICard(monsterCard);
            // The monster starts at seat 6, but its card is already placed at the seat 5 height,
            // where it will first appear.
            SeatIndex = 6;
            monsterCard.self.Center();
            monsterCard.self.position = new Vector3(monsterCard.self.position.x, CommonValue.YPosArr[5], monsterCard.self.position.z);

            InitConfig();

            //怪物逻辑对象
            unit = ComponentFactory.Create<Unit>(false);
            numericCom = unit.AddComponent<NumericComponent, long, int>(Id, config.Id);
            // HP and MaxHP both start at config.HP; no critical stats are set for monsters.
            numericCom.Set(NumericType.HPBase, config.HP);
            numericCom.Set(NumericType.MaxHPBase, config.HP);
            numericCom.Set(NumericType.DamageBase, config.Damage);
            numericCom.Set(NumericType.AttackSpeedBase, config.AttackSpeed);
            numericCom.Set(NumericType.DefenceBase, config.Defence);
            numericCom.Set(NumericType.AttackSpeedRatioBase, 100);
        }

        public void InitConfig()
        {
            monsterCard.Blood.self.value = config.HP;
            monsterCard.Blood.self.max = config.HP;

            monsterCard.LevelText.text = "Lv." + config.Level;
            monsterCard.MonsterNameText.text = config.MonsterName;
        }

        /// <summary>
        /// 开始移动
        /// </summary>
        /// <param name="duration"></param>
        public void StartMove(float duration, float interval)
        {
            // The chain is built backward so each step's completion starts the next: seat 6 to 5,
            // then 4, 3, 2, 1 and 0, where it stops. With duration 2 and interval 1 the whole walk
            // takes 2 + 5 × (1 + 2) = 17 seconds.
            Action toPos0 = () => { Pos5To1Tween(0, duration, interval, null); };
            Action toPos1 = () => { Pos5To1Tween(1, duration, interval, toPos0); };
            Action toPos2 = () => { Pos5To1Tween(2, duration, interval, toPos1); };
            Action toPos3 = () => { Pos5To1Tween(3, duration, interval, toPos2); };

            Action toPos4 = () => { Pos5To1Tween(4, duration, interval, toPos3); };
            Pos6Tween(duration, toPos4);
        }

        /// <summary>
        ///  Pos6->Pos5
        /// </summary>
        public Tweener Pos6Tween(float duration, Action completeAction)
        {
            // Has no OnUpdate, so the hidden card does not move. The tween only carries currentPos
            // to the seat 5 height over duration, which sets the start value for the next step.
            Tweener tween = DOTween.To(() => currentPos, x => currentPos = x, CommonValue.YPosArr[5], duration)
                .SetEase(Ease.Linear).SetUpdate(UpdateType.Fixed).OnComplete(() =>
                {
                    // Exceptions are logged and rethrown here, while Pos5To1Tween logs and
                    // swallows them.
                    try
                    {
                        //最终到达pos5位置
                        monsterCard.self.position = new Vector3(monsterCard.self.position.x, CommonValue.YPosArr[5],
                            monsterCard.self.position.z);
                        monsterCard.Visible = true;

                        SeatIndex = 5;
                        // Reports the move from seat 6 to seat 5 before starting the next step.
                        AreaCom.MonsterSeatChange(6, 5, Id);
                        completeAction?.Invoke();
                        
                    }
                    catch (Exception e)
                    {
                        Log.Debug("e:"+e);
                        throw;
                    }
                   

                   

                  
                });
            allTweenList.Add(tween);
            return tween;
        }

        /// <summary>
        ///  Pos5->Pos1
        /// </summary>
        public Tweener Pos5To1Tween(int posIndex, float duration, float completeDelay, Action completeAction)
        {
            // Each later step first waits completeDelay, then moves currentPos, and the card
            // follows it on every fixed update.
            Tweener tween = DOTween.To(() => currentPos, x => currentPos = x, CommonValue.YPosArr[posIndex], duration)
                .SetDelay(completeDelay).OnUpdate(Pos5To1Update).SetEase(Ease.Linear).SetUpdate(UpdateType.Fixed)
                .OnComplete(() =>
                {
                    try
                    {
                        // On completion the card snaps to the exact seat height and the area is
                        // told of the move from SeatIndex + 1; at seat 0 the card is hidden. An
                        // exception is logged and swallowed, but completeAction is skipped, so the
                        // chain stops at that step.
                        SeatIndex = posIndex;
                        monsterCard.self.position = new Vector3(monsterCard.self.position.x, CommonValue.YPosArr[SeatIndex],
                            monsterCard.self.position.z);
                        AreaCom.MonsterSeatChange(SeatIndex + 1, SeatIndex, Id);
                        if (SeatIndex == 0)
                        {
                            monsterCard.Visible = false;
                        }
                        completeAction?.Invoke();
                    }
                    catch (Exception e)
                    {
                        Log.Debug("pos5to1 tween error:"+e);
                        
                    }
                 
                });

            tween.Play();
            allTweenList.Add(tween);
            return tween;
        }

        /// <summary>
        /// 位置更新函数
        /// </summary>
        public void Pos5To1Update()
        {
            monsterCard.self.position = new Vector3(monsterCard.self.position.x, currentPos, monsterCard.self.position.z);
        }

        /// <summary>
        /// 被挑战位置进度改变
        /// 怪物在战斗结束时候未到达进度位置时被割草修改进度播放.
        /// </summary>
        /// <param name="posIndex"></param>
        public void Pos5To1CallBack(int posIndex)
        {
            // Jumps straight to posIndex without a tween, with the same snap and seat report as a
            // finished tween step.
            SeatIndex = posIndex;
            monsterCard.self.position =
                new Vector3(monsterCard.self.position.x, CommonValue.YPosArr[SeatIndex], monsterCard.self.position.z);
            AreaCom.MonsterSeatChange(SeatIndex + 1, SeatIndex, Id);
        }

        public void AddHPEvent(Action<int, int> HPEvent)
        {
            this.HPEvent += HPEvent;
        }

        public void SubHPEvent(Action<int, int> HPEvent)
        {
            this.HPEvent -= HPEvent;
        }

        /// <summary>
        /// Adds the handler and calls it at once with the current HP and config.HP, so a newly
        /// selected target shows its health immediately. The second value is config.HP, not MaxHP.
        /// </summary>
        public void SelectTarget(Action<int, int> HPEvent)
        {
            this.HPEvent += HPEvent;
            HPEvent?.Invoke(numericCom[NumericType.HP], config.HP);
        }

        public void DisableHPAction()
        {
            // Drops every HP handler, including any added through SelectTarget.
            HPEvent = null;
        }

        /// <summary>
        /// Returns true when this hit kills. The tip shows the full computed damage while HP stops
        /// at 0: HP 50 and a computed damage of 80 give a tip of 80, leftHP 0 and a call to Dead.
        /// </summary>
        public override bool TakeDamage(int damage, bool isCritical = false)
        {
            int calculateDamage = DamageCalculateHelper.CalculateDamage(damage, numericCom[NumericType.Defence]);
            int leftHP = numericCom[NumericType.HP] - calculateDamage;
            if (leftHP < 0)
                leftHP = 0;
            //显示飘血
            ShowDamageTip(calculateDamage, isCritical);

            numericCom.Set(NumericType.HPBase, leftHP);
            HPEvent?.Invoke(leftHP, config.HP);
            // At seat 0 the card is hidden, so its bar is left unchanged.
            if (SeatIndex != 0)
            {
                monsterCard.Blood.self.value = leftHP;
            }

            if (leftHP <= 0)
            {
                Dead();
                return true;
            }

            return false;
        }

        /// <summary>
        /// 飘血显示
        /// </summary>
        /// <param name="damage"></param>
        /// <param name="isCritical"></param>
        public void ShowDamageTip(int damage, bool isCritical)
        {
            //左右飘血
            int xMin = -150;
            int xMax = 150;
            int yPos = 80;
            int yDes = -60;
            //Y轴移动
            Vector2 posY = new Vector2(0, yPos);
            //X轴随机
            int posX = RandomHelper.RandomNumber(xMin, xMax);
            // The tip moves from local (0, 80) to a random x between -150 and 150 at y -60.
            Vector2 desY = new Vector2(posX, yDes);
            Vector2 worldPos = Vector2.zero;
            Vector2 desWorldPos = Vector2.zero;
            // At seat 0 the area's Pos0 anchor stands in for the hidden card. At any seat above 5,
            // both points stay at Vector2.zero.
            if (SeatIndex == 0)
            {
                worldPos = AreaCom.AreaUICom.Pos0.self.LocalToGlobal(posY);
                desWorldPos = AreaCom.AreaUICom.Pos0.self.LocalToGlobal(desY);
            }
            else if (SeatIndex <= 5)
            {
                worldPos = monsterCard.self.LocalToGlobal(posY);
                desWorldPos = monsterCard.self.LocalToGlobal(desY);
            }

            battleCom.ShowDamageTip(damage, worldPos, desWorldPos, isCritical);
        }

        public void Dead()
        {
            // Handlers are cleared before the prize is paid and cleanup starts. The tweens are
            // killed so no pending OnComplete moves the disposed card. GlobalAreaComponent is told
            // last, with the seat at the moment of death.
            isDead = true;
            DisableHPAction();
            Game.Scene.GetComponent<BuffComponent>().RemoveBuffOnUnitDead(this.Id);
            Game.Scene.GetComponent<BattleComponent>().DeadPrize(config.DeadGoldPrize);
            foreach (var tween in allTweenList)
            {
                tween?.Kill();
            }

            allTweenList.Clear();
            if (monsterCard != null && !monsterCard.IsDisposed)
            {
                monsterCard.Dispose();
            }

            monsterCard = null;
            DeadEvent?.Invoke();
            Game.Scene.GetComponent<GlobalAreaComponent>().MonsterDead(PlaceIndex, Id, SeatIndex);
        }

        /// <summary>
        /// 暂停怪物移动Dotween
        /// </summary>
        public void Pause()
        {
            foreach (var tween in allTweenList)
            {
                tween?.Pause();
            }
        }

        /// <summary>
        /// 暂停后继续
        /// </summary>
        public void Continue()
        {
            foreach (var tween in allTweenList)
            {
                // PlayForward resumes paused tweens from where they stopped.
                tween?.PlayForward();
            }
        }

        public override void Dispose()
        {
            // Tweens are killed before the card they animate is disposed.
            foreach (var tween in allTweenList)
            {
                tween?.Kill();
            }

            allTweenList.Clear();
            allTweenList = null;
            if (monsterCard != null && !monsterCard.IsDisposed)
            {
                monsterCard.Dispose();
            }

            monsterCard = null;
            HPEvent = null;
            DeadEvent = null;
            config = null;
            AreaCom = null;
            numericCom = null;
            battleCom = null;
            Pos0Event = null;
            SeatIndex = 10000;
          

            // base.Dispose runs last, after every reference has been cleared.
            base.Dispose();
        }
    }
}
