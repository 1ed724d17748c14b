/*
 * Drives the player hero in battle. Awake reads hero stats from config entry 1001, binds the
 * bottom stat panel and the hero blood bar, builds a Unit with a NumericComponent, and attaches
 * the skill and attack components. Stat changes flow through numericCom, whose registered
 * listeners push HP, max HP, damage, defence, attack speed and critical changes to the UI.
 * TakeDamage runs a hit through the shield queue, the battle common component and defence, then
 * either writes the new HP or handles death. Death hands control to rebornAction or to a
 * HeroRebornComponent, and the reborn methods re-register listeners and reset the stats.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Net.Sockets;
using ETModel;
using FairyGUI;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using UnityEngine;

namespace ETHotfix
{
    public class HeroEntity: GameUnit
    {
        /// <summary>
        /// Excluded from BSON serialization and rebuilt from the config table in Awake.
        /// </summary>
        [BsonIgnore]
        public HeroResConfig config;
        /// <summary>
        /// Bottom panel whose texts show the stats; the listeners write it, and ClearNumericOnDead
        /// and ClearCache reset it.
        /// </summary>
        private HotFixPack.FUIBottomCom bottomCom;
        private HotFixPack.FUIBloodProgress bloodBar;
        /// <summary>
        /// When set, this runs on death in place of adding a HeroRebornComponent; Dispose clears
        /// it.
        /// </summary>
        public Action rebornAction;
        /// <summary>
        /// Max HP gained through AddMaxHP. InitNum adds it on top of config.HP, so the growth
        /// survives a reborn; only ClearCache resets it.
        /// </summary>
        public int MaxHP_GrowUp;
        public override void Awake()
        {
            base.Awake();
            shieldFuncDict=new QueueDictionary<long, Func<int,int>>();
            //角色配置表数据获取
            config = (HeroResConfig)Game.Scene.GetComponent<ConfigComponent>().Get(typeof(HeroResConfig), 1001);

            //UI初始化
            var uiCom = Game.Scene.GetComponent<MainPanelComponent>();
            bottomCom = uiCom.mainPanel.BottomCom;
            bloodBar = uiCom.GetHeroBar();
            // The panel texts are made visible again here because ClearCache hides them when a
            // hero is disposed.
            ShowPropertyUI();
            bloodBar.self.value = config.HP;
            bloodBar.self.max =config.HP;

            //角色逻辑对象
            unit = ComponentFactory.Create<Unit>();
            numericCom = unit.AddComponent<NumericComponent,long,int>(Id,config.Id);
            // Listeners are registered before InitNum so the initial Set calls can already reach
            // the UI handlers.
            ListenNumericAction();
            InitNum();

     
            
            AddComponent<HeroSkillComponent>();
            AddComponent<HeroAttackComponent>().EnableAttack();
        }

        /// <summary>
        /// Resets every base stat from config. A leftHpPercent of -1 means full HP from config.HP;
        /// any other value sets HP to that percent of the current MaxHP, e.g. MaxHP 1200 and 25
        /// gives 1200*25/100 = 300. The product is taken before the integer division, so small
        /// percents are not cut to zero early.
        /// </summary>
        public void InitNum(int leftHpPercent=-1)
        {
            // MaxHPBase is written before the percent branch reads MaxHP.
            numericCom.Set(NumericType.MaxHPBase,config.HP+MaxHP_GrowUp);
            if (leftHpPercent==-1)
            {
                numericCom.Set(NumericType.HPBase,config.HP);
            }
            else
            {
                int hp = numericCom.GetAsInt(NumericType.MaxHP)*leftHpPercent/100;
                numericCom.Set(NumericType.HPBase,hp);
            }
            numericCom.Set(NumericType.DamageBase,config.Damage);
            numericCom.Set(NumericType.AttackSpeedBase, config.AttackSpeed);
            numericCom.Set(NumericType.DefenceBase,config.Defence);
            numericCom.Set(NumericType.AttackSpeedRatioBase,100);
            numericCom.Set(NumericType.CriticalHitPercentBase,config.CriticalPecent);
            numericCom.Set(NumericType.CriticalHitDamageBase,config.CriticalDamage);
        }

        /// <summary>
        /// Applies one hit. Nothing happens while isWudi is set, or when a shield brings the damage
        /// to zero or below.
        /// </summary>
        public void TakeDamage(int damage)
        {
            if (isWudi)
                return;
            // Only one shield function, the one CheckShieldList returns, is applied to each hit.
            Func<int,int> shieldFunc = CheckShieldList();
            if (shieldFunc != null)
            {
                damage = shieldFunc(damage);
            }

            if (damage <= 0)
            {
                //伤害全部免除，不进行减血应用
                return;
            }

            // The shield-reduced damage goes through
            // EntityBattleCommonComponent.CalculateLeftDamage first, and defence is then applied
            // by DamageCalculateHelper.
            int calculateDamage = DamageCalculateHelper.CalculateDamage(GetComponent<EntityBattleCommonComponent>().CalculateLeftDamage(damage), numericCom[NumericType.Defence]);
           int hp= numericCom[NumericType.HP]-calculateDamage;
          
           // Raised before HP is written, so handlers still read the pre-hit HP from numericCom.
           TakeDamageEvent?.Invoke();
           // On death HPBase is stored as 0 rather than a negative value and DeadEvent fires.
           // After that exactly one of two things happens: rebornAction runs, or a
           // HeroRebornComponent is added.
           if (hp <= 0)
              {
                      isDead = true;
                      //死亡
                      numericCom.Set(NumericType.HPBase, 0);
                      DeadEvent?.Invoke();
                      if (rebornAction != null)
                      {
                          rebornAction();
                      }
                      else
                      {
                          //开始角色复活计时
                          AddComponent<HeroRebornComponent>();
                      }
                }
                else
                {
                    numericCom.Set(NumericType.HPBase, hp);
                }
        }

        /// <summary>
        /// Scans the shield queue and collects keys whose front value is null. These are removed
        /// only after the loop, so Count stays fixed while iterating. Returns the non-null front
        /// function, or null when the queue is empty.
        /// </summary>
        public Func<int,int> CheckShieldList()
        {
            List<long> deleteKeyList = new List<long>();
            Func<int, int> shieldFunc = null;
            for (int i = 0; i < shieldFuncDict.Count; i++)
            {
                Func<int, int> firstFunc = shieldFuncDict.FirstValue;
                if (firstFunc == null)
                {
                    deleteKeyList.Add(shieldFuncDict.FirstKey);
                }
                else
                {
                  
                    shieldFunc = firstFunc;
                }
            }

            for (int i = 0; i < deleteKeyList.Count; i++)
            {
                shieldFuncDict.Remove(deleteKeyList[i]);
            }

            return shieldFunc;
        }

        /// <summary>
        /// 最大血量成长
        /// </summary>
        /// <param name="offset"></param>
        public void AddMaxHP(int offset)
        {
            // Grows max HP by offset in both MaxHPBase and MaxHP_GrowUp, so a later InitNum
            // rebuilds the same max. E.g. with config HP 1000, two calls with 50 give MaxHPBase
            // 1100 and MaxHP_GrowUp 100.
            int maxHP = numericCom[NumericType.MaxHPBase];
            MaxHP_GrowUp += offset;
            maxHP += offset;
            numericCom.Set(NumericType.MaxHPBase,maxHP);

           // The bar max reads the derived MaxHP, not the base value just written.
           bloodBar.self.max =numericCom[NumericType.MaxHP];
        }

        /// <summary>
        /// 角色死亡清空血量等属性显示面板属性
        /// </summary>
        public void ClearNumericOnDead()
        {
            // Zeroes the panel but leaves it visible, unlike ClearCache, which also hides it.
            numericCom.ClearCache();
            bottomCom.MaxHPText.text=0+"";
            bottomCom.DamageText.text=0+"";
            bottomCom.DefenceText.text=0+"";
            bottomCom.AttackSpeedText.text=0+"";
            bottomCom.CriticlePercentText.text=0+"%";
            bottomCom.CriticleAddText.text=0+"%";
        }

        /// <summary>
        /// 角色以默认初始化属性复活
        /// </summary>
        public void DefaultReborn()
        {
            // Listeners are bound again before InitNum, so the reset stats repaint the panel that
            // ClearNumericOnDead zeroed.
            ListenNumericAction();
            InitNum();
            isDead = false;
            GetComponent<HeroAttackComponent>().EnableAttack();
        }
        /// <summary>
        /// 角色以自定义生命值百分比复活
        /// </summary>
        /// <param name="leftHpPercent"></param>
        public void CustomReborn(int leftHpPercent)
        {
            // Same as DefaultReborn, except that InitNum starts HP at leftHpPercent of MaxHP.
            ListenNumericAction();
            InitNum(leftHpPercent);
            isDead = false;
            GetComponent<HeroAttackComponent>().EnableAttack();
        }
        /// <summary>
        /// 监听属性变化，UI显示
        /// </summary>
        public void ListenNumericAction()
        {
            numericCom.AddNumericAction(NumericType.HP,ListenHPAction );
            numericCom.AddNumericAction(NumericType.MaxHP,ListenMaxHPAction);
            numericCom.AddNumericAction(NumericType.Damage,ListenDamageAction);
            numericCom.AddNumericAction(NumericType.Defence,ListenDefenceAction);
            numericCom.AddNumericAction(NumericType.AttackSpeed,ListenAttackSpeedAction);
            numericCom.AddNumericAction(NumericType.CriticalHitPercent,ListenCriticalPercentAction);
            numericCom.AddNumericAction(NumericType.CriticalHitDamage,ListenCriticalDamageAction);
        }
        /// <summary>
        /// Clamps HP to MaxHP by rewriting HPBase. E.g. MaxHP 1000 and hp 1200 stores 1000 and
        /// shows 1000 on the blood bar.
        /// </summary>
        public void ListenHPAction(int old,int hp)
        {
            if (hp> numericCom[NumericType.MaxHP])
            {
                hp = numericCom[NumericType.MaxHP];
                numericCom.Set(NumericType.HPBase,hp);
            }

            bloodBar.self.value = hp;
        }
        /// <summary>
        /// Keeps the missing HP constant when max HP changes. With old max 1000 and HP 700 (300
        /// missing), a new max of 1200 sets HPBase to 900. The bar max and the panel text follow
        /// the new max.
        /// </summary>
        public void ListenMaxHPAction(int old,int maxHp)
        {
            int hp = numericCom[NumericType.HP];
            int subHp = old - hp;
            numericCom.Set(NumericType.HPBase,maxHp-subHp);
            bloodBar.self.max = maxHp;
            bottomCom.MaxHPText.text = maxHp + "";
        }
        public void ListenDamageAction(int old,int damage)
        {
            bottomCom.DamageText.text = damage + "";
        }
        public void ListenDefenceAction(int old,int defence)
        {
            bottomCom.DefenceText.text = defence + "";
        }
        /// <summary>
        /// 属性监听
        /// </summary>
        /// <param name="old"></param>
        /// <param name="AttackSpeed"></param>
        public void ListenAttackSpeedAction(int old,int AttackSpeed)
        {
            // Attack speed is shown divided by 1000 with a per-second suffix, e.g. 1500 shows
            // 1.5/s.
            float s = (float) AttackSpeed / 1000;
            bottomCom.AttackSpeedText.text = s + "/s";
        }
        public void ListenCriticalPercentAction(int old,int percent)
        {
            bottomCom.CriticlePercentText.text = percent + "%";
        }
        public void ListenCriticalDamageAction(int old,int add)
        {
            bottomCom.CriticleAddText.text = add + "%";
        }

        public void ShowPropertyUI()
        {
            bottomCom.MaxHPText.visible = true;
            bottomCom.DamageText.visible = true;
            bottomCom.DefenceText.visible = true;
            bottomCom.AttackSpeedText.visible = true;
            bottomCom.CriticlePercentText.visible = true;
            bottomCom.CriticleAddText.visible = true;
        }
        /// <summary>
        /// Zeroes and hides every panel text and resets MaxHP_GrowUp, so a new hero starts without
        /// earlier max HP growth. ShowPropertyUI makes the texts visible again.
        /// </summary>
        public void ClearCache()
        {
            bottomCom.MaxHPText.text = 0+"";
            bottomCom.MaxHPText.visible = false;
            bottomCom.DamageText.text = 0+"";
            bottomCom.DamageText.visible = false;
            bottomCom.DefenceText.text = 0+"";
            bottomCom.DefenceText.visible = false;
            bottomCom.AttackSpeedText.text = 0+"";
            bottomCom.AttackSpeedText.visible = false;
            bottomCom.CriticlePercentText.text = 0+"%";
            bottomCom.CriticlePercentText.visible = false;
            bottomCom.CriticleAddText.text = 0+"%";
            bottomCom.CriticleAddText.visible = false;
                MaxHP_GrowUp = 0;
        }

        /// <summary>
        /// Builds the stats from config, MaxHP_GrowUp and the equipment bonus for each type,
        /// without reading numericCom, so buffs held in numericCom are not included.
        /// </summary>
        public HeroPropertyInfo GetPropertyData()
        {
            return new HeroPropertyInfo()
            {
                MaxHP = config.HP + MaxHP_GrowUp + Game.Scene.GetComponent<EquipmentComponent>().GetPropertyByType(NumericType.MaxHP),
                Damage = config.Damage+Game.Scene.GetComponent<EquipmentComponent>().GetPropertyByType(NumericType.Damage),
                Defence = config.Defence+Game.Scene.GetComponent<EquipmentComponent>().GetPropertyByType(NumericType.Defence),
                AttackSpeed = config.AttackSpeed+Game.Scene.GetComponent<EquipmentComponent>().GetPropertyByType(NumericType.AttackSpeed),
                CriticalHitPercent = config.CriticalPecent+Game.Scene.GetComponent<EquipmentComponent>().GetPropertyByType(NumericType.CriticalHitPercent),
                CriticalHitDamage = config.CriticalDamage+Game.Scene.GetComponent<EquipmentComponent>().GetPropertyByType(NumericType.CriticalHitDamage),
            };
        }
        
        /// <summary>
        /// ClearCache runs after base.Dispose but before bottomCom is nulled, because it writes
        /// through bottomCom.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            ClearCache();
            config = null;
            bottomCom = null;
            bloodBar = null;
            rebornAction = null;
        }
    }
}
