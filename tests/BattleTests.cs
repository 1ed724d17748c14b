/*
 * Tests of the home-area battle and its rules. Each test builds a Play, which is disposed at the
 * end of the test, and drives the UI with a script of "click path" and "wait seconds" lines. It
 * then checks the battle state through p.Battle and the screen through p.Panel. Some tests also
 * call entity methods directly (TakeDamage, MonsterAttack, numericCom.Set) and compare the result
 * with DamageCalculateHelper, so the UI texts and bars are checked to follow the numbers without
 * any wait.
 */
using System;
using ETModel;
using UnityEngine;
using Xunit;

namespace ETHotfix.Tests
{
    // The battle in the home area, its win and loss, pause and continue; and the rules they rest on.
    public class BattleTests
    {
        /// <summary>
        /// Reads a monster config row by id from the scene's ConfigComponent; the first test uses
        /// row 5001 for the gold paid per kill.
        /// </summary>
        private static MonsterResConfig Wave(int id)
        {
            return (MonsterResConfig)Game.Scene.GetComponent<ConfigComponent>().Get(typeof(MonsterResConfig), id);
        }

        [Fact]
        public void NewGame_HeroKillsTheFront_KillsPayGoldAndCount()
        {
            using var p = new Play();
            p.Run("click StartCom/StartBtn\nwait 20");
            Assert.True(p.Battle.AllKillCount > 0);
            // This holds only while every kill in the first 20 seconds pays row 5001's prize and
            // nothing else adds gold; for example, 4 kills at a prize of 10 give 40.
            Assert.Equal(p.Battle.AllKillCount * Wave(5001).DeadGoldPrize, p.Battle.currentGold);
            Assert.Equal(p.Battle.currentGold.ToString(), p.Panel.Gold.text);
        }

        [Fact]
        public void LastWaveCleared_ShowsWinText()
        {
            using var p = new Play();
            p.Run("click StartCom/StartBtn\nwait 1");
            // The wave count is read before the waits so that the summary line can be checked
            // against it.
            int waves = p.Battle.HomeArea.maxWaveCount;
            // Waits up to 30 × 10 = 300 seconds of game time and stops early once hero is null,
            // which these tests treat as the end of the game.
            for (int i = 0; i < 30 && p.Battle.hero != null; i++)
            {
                p.Run("wait 10");
            }
            Assert.Null(p.Battle.hero);
            Assert.True(p.Panel.DataCom.Visible);
            Assert.Equal("恭喜通关!", p.Panel.DataCom.GameOverTip.text);
            Assert.StartsWith(waves + "波进攻", p.Panel.DataCom.PropertyInfo.text);
            // Mask page 0 here is the end-of-game state; the pause test sees 2 while paused and 1
            // while playing.
            Assert.Equal(0, p.Panel.GlobalMaskCtrl.selectedIndex);
        }

        [Fact]
        public void BaseDestroyed_ShowsLoseTextAndSummary()
        {
            using var p = new Play();
            p.Run("click StartCom/StartBtn\nwait 12");
            string maxHP = p.Panel.BottomCom.MaxHPText.text;
            string damage = p.Panel.BottomCom.DamageText.text;
            // HPBase is cut to 5 so that the monsters' hits on the base finish it within the
            // 6-second wait.
            p.Battle.baseBuilding.numericCom.Set(NumericType.HPBase, 5);
            p.Battle.hero.TakeDamage(1000000);                  // the hero down: the front monsters hit the base
            p.Run("wait 6");

            Assert.Null(p.Battle.hero);
            Assert.True(p.Panel.DataCom.Visible);
            Assert.Equal("遗憾失败!", p.Panel.DataCom.GameOverTip.text);
            string info = p.Panel.DataCom.PropertyInfo.text;
            // The loss summary is expected to begin with exactly 1 wave, 0 gold and 0 kills.
            Assert.StartsWith("1波进攻\n金币 0\n击杀 0\n", info);
            Assert.Contains("最大生命值:" + maxHP + "\n攻击力:" + damage + "\n", info);
            // The first part slot's title is expected to show the name of equipment row 1001.
            var equipment = (EquipmentResConfig)Game.Scene.GetComponent<ConfigComponent>().Get(typeof(EquipmentResConfig), 1001);
            Assert.Equal(equipment.EquimentName, p.Panel.DataCom.Part1.title.text);
            Assert.True(p.Panel.StartCom.RebornBtn.Visible);
        }

        [Fact]
        public void Pause_StopsTheWave_ContinueResumes_OverTurnEnds()
        {
            using var p = new Play();
            p.Run("click StartCom/StartBtn\nwait 3\nclick ConfigBtn");
            // With timeScale at 0 the scaled clock stands still, so the 20-second wait below
            // changes neither the countdown text nor the wave index.
            Assert.Equal(0f, Time.timeScale);
            Assert.Equal(2, p.Panel.GlobalMaskCtrl.selectedIndex);
            string count = p.Panel.NextWaveCount.text;
            p.Run("wait 20");
            Assert.Equal(count, p.Panel.NextWaveCount.text);
            Assert.Equal(0, p.Battle.HomeArea.currentWaveIndex);

            p.Run("click ConfigCom/ContinueBtn\nwait 2");
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal(1, p.Panel.GlobalMaskCtrl.selectedIndex);
            // The countdown text must parse as an int; after 2 seconds of play it drops by 2, for
            // example from "17" to "15".
            Assert.Equal((int.Parse(count) - 2).ToString(), p.Panel.NextWaveCount.text);

            // Ending the game from the pause screen sets timeScale back to 1 and goes straight to
            // the loss text.
            p.Run("click ConfigBtn\nclick ConfigCom/OverTurnBtn");
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal(0, p.Panel.GlobalMaskCtrl.selectedIndex);
            Assert.Equal("遗憾失败!", p.Panel.DataCom.GameOverTip.text);
        }

        [Fact]
        public void HeroTakeDamage_ShieldsWudiAndDefence()
        {
            using var p = new Play();
            p.Run("click StartCom/StartBtn");
            HeroEntity hero = p.Battle.hero;
            int hp = hero.numericCom[NumericType.HP];
            int defence = hero.numericCom[NumericType.Defence];

            // Shields are asked oldest first. Shield 1 returns 0, so nothing passes on and HP
            // stays the same.
            hero.shieldFuncDict.Enqueue(1, d => 0);             // the oldest shield takes the hit
            hero.shieldFuncDict.Enqueue(2, d => d);
            hero.TakeDamage(50);
            Assert.Equal(hp, hero.numericCom[NumericType.HP]);

            hero.shieldFuncDict.Remove(1);
            hero.shieldFuncDict.Remove(2);
            hero.shieldFuncDict.Enqueue(3, d => d - 40);        // a shield that breaks passes the rest on
            // Shield 3 turns 60 into 20. Only those 20 reach the defence step, so the loss is
            // CalculateDamage(20, defence).
            hero.TakeDamage(60);
            hp -= DamageCalculateHelper.CalculateDamage(20, defence);
            Assert.Equal(hp, hero.numericCom[NumericType.HP]);
            // The hero's blood bar shows the same value as HP.
            Assert.Equal(hp, (int)p.Panel.HeroBlood.self.value);

            hero.shieldFuncDict.Remove(3);
            // A shield with no function is removed on the next hit, and the whole 60 then goes
            // through defence.
            hero.shieldFuncDict.Enqueue(4, null);               // an ended shield is dropped
            hero.TakeDamage(60);
            Assert.False(hero.shieldFuncDict.ContainsKey(4));
            hp -= DamageCalculateHelper.CalculateDamage(60, defence);
            Assert.Equal(hp, hero.numericCom[NumericType.HP]);

            hero.isWudi = true;
            // While isWudi is set, a hit leaves HP unchanged.
            hero.TakeDamage(60);
            Assert.Equal(hp, hero.numericCom[NumericType.HP]);
        }

        [Fact]
        public void MonsterAttack_HitsTheHeroAtHomeAndAlive_ElseTheBase()
        {
            using var p = new Play();
            p.Run("click StartCom/StartBtn");
            BattleComponent battle = p.Battle;
            int heroHP = battle.hero.numericCom[NumericType.HP];
            int baseHP = battle.baseBuilding.numericCom[NumericType.HP];
            // The damage the base takes from one attack of 30, after the base's defence.
            int hit = DamageCalculateHelper.CalculateDamage(30, battle.baseBuilding.numericCom[NumericType.Defence]);

            // The hero at area index 0 and alive takes the attack, so the base is untouched.
            battle.MonsterAttack(30);
            Assert.True(battle.hero.numericCom[NumericType.HP] < heroHP);
            Assert.Equal(baseHP, battle.baseBuilding.numericCom[NumericType.HP]);

            // Index 3 is away from home, so the base takes the hit.
            battle.currentHeroAreaIndex = 3;                    // away exploring
            battle.MonsterAttack(30);
            Assert.Equal(baseHP - hit, battle.baseBuilding.numericCom[NumericType.HP]);
            Assert.Equal(baseHP - hit, (int)p.Panel.BaseBlood.self.value);

            battle.currentHeroAreaIndex = 0;
            // A dead hero at home also leaves the base to take the hit, which makes two hits on
            // the base in total.
            battle.hero.isDead = true;
            battle.MonsterAttack(30);
            Assert.Equal(baseHP - 2 * hit, battle.baseBuilding.numericCom[NumericType.HP]);
        }

        [Fact]
        public void HeroDeath_RebornTimer_BringsHimBackWhole()
        {
            using var p = new Play();
            p.Run("click StartCom/StartBtn\nwait 1");
            HeroEntity hero = p.Battle.hero;
            string maxHPText = p.Panel.BottomCom.MaxHPText.text;
            int maxHP = hero.numericCom[NumericType.MaxHP];

            // The kill adds a HeroRebornComponent, shows the dead panel and sets the blood bar and
            // the max-HP text to 0.
            hero.TakeDamage(1000000);
            Assert.True(hero.isDead);
            Assert.NotNull(hero.GetComponent<HeroRebornComponent>());
            Assert.True(p.Panel.DeadCom.Visible);
            Assert.Equal(0, (int)p.Panel.HeroBlood.self.value);
            Assert.Equal("0", p.Panel.BottomCom.MaxHPText.text);

            // Still dead 7.5 seconds after the kill and alive after 8.5, so the reborn delay lies
            // in (7.5, 8.5].
            p.Run("wait 7.5");
            Assert.True(hero.isDead);
            p.Run("wait 1");
            Assert.False(hero.isDead);
            Assert.Null(hero.GetComponent<HeroRebornComponent>());
            Assert.False(p.Panel.DeadCom.Visible);
            // Reborn restores HP to MaxHP and enables attacking again.
            Assert.Equal(maxHP, hero.numericCom[NumericType.HP]);
            Assert.Equal(maxHP, (int)p.Panel.HeroBlood.self.value);
            Assert.Equal(maxHPText, p.Panel.BottomCom.MaxHPText.text);
            Assert.True(hero.GetComponent<HeroAttackComponent>().isEnableAttack);
        }

        [Fact]
        public void BottomTexts_FollowTheHeroNumbers()
        {
            using var p = new Play();
            p.Run("click StartCom/StartBtn");
            NumericComponent num = p.Battle.hero.numericCom;
            var bottom = p.Panel.BottomCom;
            Assert.Equal(num[NumericType.MaxHP].ToString(), bottom.MaxHPText.text);
            Assert.Equal(num[NumericType.Damage].ToString(), bottom.DamageText.text);
            Assert.Equal(num[NumericType.Defence].ToString(), bottom.DefenceText.text);
            // Attack speed is stored in thousandths and shown per second; for example, 1500 is
            // shown as "1.5/s".
            Assert.Equal(num[NumericType.AttackSpeed] / 1000f + "/s", bottom.AttackSpeedText.text);
            Assert.Equal(num[NumericType.CriticalHitPercent] + "%", bottom.CriticlePercentText.text);
            Assert.Equal(num[NumericType.CriticalHitDamage] + "%", bottom.CriticleAddText.text);

            // Raising the Add values changes Damage and AttackSpeed, and the texts follow at once
            // with no wait.
            num.Set(NumericType.DamageAdd, num[NumericType.DamageAdd] + 10);
            num.Set(NumericType.AttackSpeedAdd, num[NumericType.AttackSpeedAdd] + 500);
            Assert.Equal(num[NumericType.Damage].ToString(), bottom.DamageText.text);
            Assert.Equal(num[NumericType.AttackSpeed] / 1000f + "/s", bottom.AttackSpeedText.text);
        }
    }
}
