/*
 * Drives the game through the Play harness to check the start screen and a new game's opening. The
 * first test shows that the continue button appears only once "HasGameRecord" is set and a later
 * Play is built with keepRecord: true. The second test runs scripted clicks and waits, then reads
 * countdown, blood bars, wave and seat state.
 */
using ETModel;
using UnityEngine;
using Xunit;

namespace ETHotfix.Tests
{
    // The start screen, and a new game's countdown and first wave.
    public class StartTests
    {
        [Fact]
        public void Start_ShowsStartScreen_ContinueOnlyWithARecord()
        {
            using (var p = new Play())
            {
                Assert.Equal(0, p.Panel.GlobalMaskCtrl.selectedIndex);
                Assert.True(p.Panel.StartCom.StartBtn.Visible);
                Assert.False(p.Panel.StartCom.ContinueLastTurnBtn.Visible);
                // The record is written before the second Play is constructed, so that Play starts
                // with it set.
                PlayerPrefs.SetInt("HasGameRecord", 1);
            }
            using (var p = new Play(keepRecord: true))
            {
                Assert.True(p.Panel.StartCom.ContinueLastTurnBtn.Visible);
            }
        }

        [Fact]
        public void NewGame_CountsDown_ThenWaveOneWalksDownTheHomeSeats()
        {
            using var p = new Play();
            p.Run("click StartCom/StartBtn\nwait 1");
            Assert.Equal(1, p.Panel.GlobalMaskCtrl.selectedIndex);
            Assert.Equal("第1波倒计时:", p.Panel.NextWaveTip.text);
            // One second into the ten-second countdown the label reads 9.
            Assert.Equal("9", p.Panel.NextWaveCount.text);
            Assert.Equal(p.Battle.hero.numericCom[NumericType.MaxHP], (int)p.Panel.HeroBlood.self.value);
            Assert.Equal(p.Battle.hero.numericCom[NumericType.MaxHP], (int)p.Panel.HeroBlood.self.max);
            Assert.Equal(p.Battle.baseBuilding.currentConfig.MaxHP, (int)p.Panel.BaseBlood.self.value);

            p.Run("wait 13.5");                                 // wave 1 begins after 10s, a monster each 0.75s
            var config = (MonsterResConfig)Game.Scene.GetComponent<ConfigComponent>().Get(typeof(MonsterResConfig), 5001);
            HomeAreaComponent home = p.Battle.HomeArea;
            Assert.Equal(1, home.currentWaveIndex);
            Assert.Equal(config.Count, home.MonsterDict.Count);
            Assert.Equal(config.Count.ToString(), p.Panel.LeftCount.text);
            Assert.Empty(home.SeatMonsterList[0]);              // still walking

            p.Run("wait 3");
            // Either form passes, since a monster that reached seat 0 may already have been
            // killed.
            Assert.True(home.SeatMonsterList[0].Count > 0 || p.Battle.AllKillCount > 0);
            Assert.Equal(0, p.Battle.currentHeroAreaIndex);
        }
    }
}
