/*
 * Runs the player's base building during a battle. Awake gathers scene components and bottom-panel
 * widgets and creates a unit that carries a NumericComponent. It then registers change listeners
 * and seeds HP, max HP, defence and level from config row 1001. Other methods write base values
 * into the NumericComponent, and the listeners copy the results into the blood bar and panel
 * texts; ListenHPAction may also write HP back. LevelUp, WuDiCost and DelayCost are bound to panel
 * buttons, spend gold through BattleComponent and use DOTween timers for their durations and
 * cooldowns. ClearCache resets the flags, tweens and UI, and Dispose runs it before dropping its
 * references.
 */
using System;
using UnityEngine;
using ETModel;
using ETHotfix.HotFixPack;
using DG.Tweening;
using FairyGUI;

namespace ETHotfix
{
    public class BaseBuildingEntity : Entity
    {
        /// <summary>
        /// The unit is created in Awake only to host numericCom, and Dispose disposes it.
        /// </summary>
        public ETModel.Unit unit;
        public int Level;
        /// <summary>
        /// This is the config row for the current level, keyed 1000 + Level. Its Prize is the gold
        /// price of the next level, and ListenLevelAction reads it, so it has to be replaced before
        /// LevelBase changes.
        /// </summary>
        public BaseBuildingConfig currentConfig;

        /// <summary>
        /// This is a bar shared from the main panel. Its value follows HP and its max follows MaxHP
        /// through the listeners.
        /// </summary>
        FUIBloodProgress bloodBar;
        public NumericComponent numericCom;
        public FUIBaseBuildingCom baseBuildingCom;
        public BattleComponent battleCom;
        public ConfigComponent configCom;
        public bool isDead = false;
        public FUIBottomCom bottomCom;
        /// <summary>
        /// This is true during the 30-second Wudi window, and TakeDamage ignores every hit while it
        /// is set.
        /// </summary>
        public bool isWudi = false;
        /// <summary>
        /// This stays true from the purchase through both the 30-second window and the 45-second
        /// cooldown after it, so WuDiCost stays locked for 75 seconds in all.
        /// </summary>
        public bool isWudiCD = false;
        /// <summary>
        /// The tweens are kept so ClearCache can kill whichever timers are still running.
        /// </summary>
        public Tweener WudiTween;
        public Tweener WudiCD;
        public bool isDelay = false;
        public Tweener DelayCDTween;

        /// <summary>
        /// Awake must run before any other method, because they all use the components and
        /// numericCom set up here.
        /// </summary>
        public void Awake()
        {
            battleCom = Game.Scene.GetComponent<BattleComponent>();
            configCom = Game.Scene.GetComponent<ConfigComponent>();
            bloodBar = Game.Scene.GetComponent<MainPanelComponent>().GetBaseBuildingBar();
            var mainPanel = Game.Scene.GetComponent<MainPanelComponent>().mainPanel;
            bottomCom = mainPanel.BottomCom;
            baseBuildingCom = bottomCom.BaseBuildingCom;
            unit = ETModel.ComponentFactory.Create<ETModel.Unit>(true);
            Level = 1;

            currentConfig = (BaseBuildingConfig)configCom.Get(typeof(BaseBuildingConfig), 1001);

            // ListenNumericAction is called before the initial values below are set, so the
            // listeners are already in place when those values first arrive.
            numericCom = unit.AddComponent<NumericComponent, long, int>(this.Id, 2001);
            ListenNumericAction();

            // HP is set to full right after max HP, so the building starts undamaged whatever
            // ListenMaxHPAction derived from the change to max HP.
            numericCom.Set(NumericType.MaxHPBase, currentConfig.MaxHP);
            numericCom.Set(NumericType.HPBase, currentConfig.MaxHP);
            numericCom.Set(NumericType.DefenceBase, currentConfig.Defence);
            numericCom.Set(NumericType.LevelBase, 1);

            // onClick.Set replaces any earlier handler on each button, and Dispose clears these
            // handlers.
            baseBuildingCom.LevelUpBtn.self.onClick.Set(LevelUp);
            baseBuildingCom.WudiBtn.self.onClick.Set(WuDiCost);
            baseBuildingCom.DelayBtn.self.onClick.Set(DelayCost);
        }

        /// <summary>
        /// This subtracts the damage left after DamageCalculateHelper applies the current Defence.
        /// A hit that brings HP to 0 or below marks the building dead, pins HP and the bar at 0 and
        /// reports a lost game, instead of storing a negative value.
        /// </summary>
        public void TakeDamage(int damage)
        {
            if (isWudi) { return; }

            var trueDamage = DamageCalculateHelper.CalculateDamage(damage, numericCom[NumericType.Defence]);
            var LastHP = numericCom[NumericType.HP] - trueDamage;
            if (LastHP <= 0)
            {
                isDead = true;
                this.bloodBar.self.value = 0;
                numericCom.Set(NumericType.HPBase, 0);
                Game.Scene.GetComponent<BattleComponent>().GameOver(false);
                return;
            }

            this.bloodBar.self.value = LastHP;
            numericCom.Set(NumericType.HPBase, LastHP);
        }

        /// <summary>
        /// This floats a tip up 40 units from ErrorTipPos over 0.8 seconds and then disposes it.
        /// DOTween animates the local y_start, and OnUpdate copies it into the tip position on
        /// every tick. SetUpdate(true) makes the tween ignore Time.timeScale, so the tip still
        /// moves while the game is paused.
        /// </summary>
        public void ShowErrorTip(string msg)
        {
            var tip = FUIErrorTip.CreateInstance();
            baseBuildingCom.Add(tip, true);
            tip.Visible = true;
            tip.TipText.text = msg;
            var x_start = baseBuildingCom.ErrorTipPos.x;
            var y_start = baseBuildingCom.ErrorTipPos.y;
            var y_target = baseBuildingCom.ErrorTipPos.y - 40;
            tip.self.position = new Vector3(x_start, y_start);
            DOTween.To(() => { return y_start; }, x => y_start = x, y_target, 0.8f).SetAutoKill(true)
                .OnUpdate(() =>
                {
                    tip.self.position = new Vector3(x_start, y_start);
                }).SetUpdate(true).OnComplete(() =>
                {
                    tip.Dispose();
                });
        }

        /// <summary>
        /// This sets a level directly without charging gold, loading row 1000 + Level (level 3
        /// reads 1003). HP is not set here; ListenMaxHPAction shifts it when the max changes.
        /// currentConfig is swapped before LevelBase is set so the level listener shows the new
        /// Prize and opens that level's areas.
        /// </summary>
        public void SetLevel(int Level)
        {
            this.Level = Level;
            var config = (BaseBuildingConfig)configCom.Get(typeof(BaseBuildingConfig), 1000 + Level);
            currentConfig = config;
            numericCom.Set(NumericType.LevelBase, Level);
            numericCom.Set(NumericType.MaxHPBase, config.MaxHP);
            numericCom.Set(NumericType.DefenceBase, config.Defence);
            baseBuildingCom.WudiCostText.text = "金币 " + currentConfig.WuDiCost;
            baseBuildingCom.DelayCostText.text = "金币 " + currentConfig.DelayCost;
            if (config.Prize == -1)//满级
            {
                baseBuildingCom.LevelUpBtn.Visible = false;
                baseBuildingCom.n44.visible = false;
                baseBuildingCom.GoldText.visible = false;
            }
        }

        /// <summary>
        /// Gold is checked against the current row's Prize. If there is no row 1000 + (Level + 1),
        /// the upgrade controls are hidden and no gold is spent. Otherwise the gold is spent, and
        /// currentConfig moves to the new row before LevelBase changes, for the same reason as in
        /// SetLevel.
        /// </summary>
        public void LevelUp()
        {
            if (!battleCom.isGoldCheap(currentConfig.Prize)) { ShowErrorTip("金币不足升级失败"); return; }

            var config = (BaseBuildingConfig)configCom.Get(typeof(BaseBuildingConfig), 1000 + (Level + 1));
            if (config == null) //满级
            {
                baseBuildingCom.LevelUpBtn.Visible = false;
                baseBuildingCom.n44.visible = false;
                baseBuildingCom.GoldText.visible = false;
                return;
            }

            battleCom.CostGold(currentConfig.Prize);
            currentConfig = config;
            Level++;
            numericCom.Set(NumericType.LevelBase, Level);
            numericCom.Set(NumericType.MaxHPBase, config.MaxHP);
            numericCom.Set(NumericType.DefenceBase, config.Defence);
            baseBuildingCom.WudiCostText.text = "金币 " + currentConfig.WuDiCost;
            baseBuildingCom.DelayCostText.text = "金币 " + currentConfig.DelayCost;
            // Reaching a row whose Prize is -1 hides the controls at once, not on the next click.
            if (config.Prize == -1)//满级
            {
                baseBuildingCom.LevelUpBtn.Visible = false;
                baseBuildingCom.n44.visible = false;
                baseBuildingCom.GoldText.visible = false;
            }
        }

        /// <summary>
        /// This buys a 30-second Wudi window. Both flags go up together, so a second purchase
        /// cannot restart the window. The WudiCD timer is built paused and only played from
        /// WudiTween's OnComplete, so the 45-second cooldown starts when the window closes.
        /// </summary>
        public void WuDiCost()
        {
            if (isWudi || isWudiCD) { return; }
            if (!battleCom.isGoldCheap(currentConfig.WuDiCost)) { ShowErrorTip("金币不足"); return; }
            battleCom.CostGold(currentConfig.WuDiCost);

            isWudi = true;
            isWudiCD = true;
            bottomCom.WuDiCom.Visible = true;
            bottomCom.WuDiCom.WuDiFrame.fillAmount = 1;
            baseBuildingCom.WudiBtn.self.enabled = false;
            baseBuildingCom.WudiBtn.self.touchable = false;

            var cdStart = 0f;
            var cdDuration = 45f;
            // This float tween serves only as a 45-second timer, and its value is never read.
            WudiCD = DOTween.To(() => { return cdStart; }, x => cdStart = x, cdDuration, cdDuration).SetAutoKill(true).SetUpdate(UpdateType.Fixed)
                .OnComplete(() =>
                {
                    baseBuildingCom.WudiBtn.self.enabled = true;
                    baseBuildingCom.WudiBtn.self.touchable = true;
                    isWudiCD = false;
                });
            WudiCD.Pause();

            var start = 0f;
            var end = 30f;
            WudiTween = DOTween.To(()=> { return start; }, x => start = x, end, end).SetAutoKill(true).SetEase(Ease.Linear).SetUpdate(UpdateType.Fixed)
                .OnUpdate(()=> {
                    // The fill falls linearly from 1 to 0; at start = 15 it is (30 - 15) / 30 =
                    // 0.5.
                    bottomCom.WuDiCom.WuDiFrame.fillAmount = (end - start) / end;
                })
                .OnComplete(()=> {
                    bottomCom.WuDiCom.Visible = false;
                    bottomCom.WuDiCom.WuDiFrame.fillAmount = 1;
                    isWudi = false;
                    WudiCD.Play();
                });
        }



        /// <summary>
        /// This spends gold and calls HomeAreaComponent.DelayNextWave with 60. The 10-second
        /// cooldown is built paused and started from the callback passed to DelayNextWave. The
        /// button stays disabled and isDelay stays true until that callback has run and the
        /// cooldown has then finished.
        /// </summary>
        public void DelayCost()
        {
            if (isDelay) { Debug.Log("已在延时中，延时失败"); return; }
            if (!battleCom.isGoldCheap(currentConfig.DelayCost)) { ShowErrorTip("金币不足"); return; }
            battleCom.CostGold(currentConfig.DelayCost);

            isDelay = true;
            baseBuildingCom.DelayBtn.self.enabled = false;
            baseBuildingCom.DelayBtn.self.touchable = false;

            var cdStart = 0f;
            var cdDuration = 10f;
            DelayCDTween = DOTween.To(() => { return cdStart; }, x => cdStart = x, cdDuration, cdDuration).SetAutoKill(true).SetUpdate(UpdateType.Fixed)
                .OnComplete(() =>
                {
                    baseBuildingCom.DelayBtn.self.enabled = true;
                    baseBuildingCom.DelayBtn.self.touchable = true;
                    isDelay = false;
                });
            DelayCDTween.Pause();

            Game.Scene.GetComponent<HomeAreaComponent>().DelayNextWave(60, () =>
            {
                DelayCDTween.Play();
            });
        }

        /// <summary>
        /// Awake calls this before seeding any values, binding changes to HP, MaxHP, Defence and
        /// Level to the UI handlers below.
        /// </summary>
        public void ListenNumericAction()
        {
            numericCom.AddNumericAction(NumericType.HP, ListenHPAction);
            numericCom.AddNumericAction(NumericType.MaxHP, ListenMaxHPAction);
            numericCom.AddNumericAction(NumericType.Defence, ListenDefenceAction);
            numericCom.AddNumericAction(NumericType.Level, ListenLevelAction);
        }

        /// <summary>
        /// HP above MaxHP is clamped by writing MaxHP back into HPBase, and the bar shows the
        /// clamped value.
        /// </summary>
        public void ListenHPAction(int old, int hp)
        {
            if (hp > numericCom[NumericType.MaxHP])
            {
                hp = numericCom[NumericType.MaxHP];
                numericCom.Set(NumericType.HPBase, hp);
            }

            bloodBar.self.value = hp;
        }

        /// <summary>
        /// This keeps the damage taken constant, rather than the HP value. With an old max of 100,
        /// HP of 70 and a new max of 150, the damage is 30 and HP becomes 120.
        /// </summary>
        public void ListenMaxHPAction(int old, int maxHp)
        {
            var currentHp = numericCom[NumericType.HP];
            var damage = old - currentHp;
            numericCom.Set(NumericType.HPBase, maxHp - damage);
            bloodBar.self.max = maxHp;
        }

        public void ListenDefenceAction(int old, int defence)
        {
            baseBuildingCom.DefenceText.text = defence + "";
        }

        /// <summary>
        /// This reads currentConfig, so callers must swap the config before changing LevelBase.
        /// AreaOpenList is either the literal text null or area ids separated by "|"; "2|5" opens
        /// areas 2 and 5, and a non-numeric entry makes int.Parse throw.
        /// </summary>
        public void ListenLevelAction(int old, int level)
        {
            baseBuildingCom.LevelText.text = level + "";
            baseBuildingCom.GoldText.text = "金币 " + currentConfig.Prize;
            if (currentConfig.AreaOpenList != "null")
            {
                var strs = currentConfig.AreaOpenList.Split('|');

                for (int i = 0; i < strs.Length; i++)
                {
                    battleCom.OpenAreaBtn(int.Parse(strs[i]));
                }
            }
        }

        /// <summary>
        /// Kill(false) stops the timers without completing them, so their OnComplete callbacks do
        /// not run; the flags and buttons those callbacks would restore are reset by hand below.
        /// The texts, bar and upgrade controls return to their level-1 look, and numericCom values
        /// are left as they are.
        /// </summary>
        public void ClearCache()
        {
            if (WudiTween != null)
            {
                if (WudiTween.IsActive())
                {
                    WudiTween.Kill(false);
                }
            }

            if (WudiCD != null)
            {
                if (WudiCD.IsActive())
                {
                    WudiCD.Kill(false);
                }
            }

            if (DelayCDTween != null)
            {
                if (DelayCDTween.IsActive())
                {
                    DelayCDTween.Kill(false);
                }
            }

            isWudi = false;
            isWudiCD = false;
            bottomCom.WuDiCom.Visible = false;
            bottomCom.WuDiCom.WuDiFrame.fillAmount = 1;
            baseBuildingCom.WudiBtn.self.enabled = true;
            baseBuildingCom.WudiBtn.self.touchable = true;

            isDelay = false;
            baseBuildingCom.DelayBtn.self.enabled = true;
            baseBuildingCom.DelayBtn.self.touchable = true;

            bloodBar.self.value = 0;
            bloodBar.self.max = 0;

            baseBuildingCom.LevelText.text = "1";
            baseBuildingCom.LevelUpBtn.Visible = true;

            baseBuildingCom.DefenceText.text = "0";

            baseBuildingCom.n44.visible = true;
            baseBuildingCom.GoldText.visible = true;
        }

        /// <summary>
        /// ClearCache runs first because it still uses bottomCom, baseBuildingCom and bloodBar. The
        /// button handlers are cleared before baseBuildingCom is dropped, so clicks no longer reach
        /// this entity.
        /// </summary>
        public override void Dispose()
        {
            ClearCache();
            base.Dispose();
            unit?.Dispose();
            battleCom = null;
            configCom = null;
            numericCom = null;
            baseBuildingCom.LevelUpBtn.self.onClick.Clear();
            baseBuildingCom.WudiBtn.self.onClick.Clear();
            baseBuildingCom.DelayBtn.self.onClick.Clear();
            baseBuildingCom = null;
            bloodBar = null;
        }
    }
}
