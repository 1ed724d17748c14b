/*
 * Plays whole sessions through Play and checks the panel, the battle and the PlayerPrefs keys that
 * hold a saved game or a lost one. Several tests use two Plays in a row, the second with
 * keepRecord so it reads the first run's record file. Won challenges go through WinChallengeC1.
 * ChallengeTimeComponent's CD dictionary decides whether a challenge can be entered again, and its
 * saved form must read back unchanged.
 */
using System.Linq;
using ETModel;
using LitJson;
using UnityEngine;
using Xunit;

namespace ETHotfix.Tests
{
    // Save and continue, reborn after a loss, challenges, the GM panel, the bottom tabs, thanks, the new-player mask
    // and quit; then the record and challenge CD rules they rest on.
    public class RecordChallengeGMTests
    {
        // A challenge won at once (GM damage), its first book dropped onto the first slot and saved.
        private const string WinChallengeC1 = "click GMOnBtn\nclick GMCom/AddDamage\nclick GMOffBtn\nclick ChallengeBtn\nclick ChallengeList/C1\n" +
            "click ChallengeCom/ClickArea\ndrop SkillSelectCom/SkillList/0 SkillSelectCom/Skill1\nclick SkillSelectCom/StartGame";

        /// <summary>
        /// The scene's challenge component, which holds the current challenge monster and the CD
        /// left for each challenge id.
        /// </summary>
        private static ChallengeTimeComponent Challenges => Game.Scene.GetComponent<ChallengeTimeComponent>();

        /// <summary>
        /// The learnt skill ids in the hero's order; the tests compare them as arrays, so the order
        /// counts.
        /// </summary>
        private static int[] SkillIds(BattleComponent battle) =>
            battle.hero.GetComponent<HeroSkillComponent>().GetSkillIdArr().Select(s => s.SkillId).ToArray();

        /// <summary>
        /// The component types that equipment skills have added to the hero, such as 铁盾's
        /// BombShieldBuffComponent.
        /// </summary>
        private static System.Type[] EquipSkills(BattleComponent battle) =>
            battle.hero.GetComponent<HeroSkillComponent>().equipSkillDict.Keys.ToArray();

        [Fact]
        public void Save_ThenContinueInALaterRun_RestoresTheRecord()
        {
            int gold, wave, baseHP;
            int[] skills, equips;
            using (var p = new Play())
            {
                // Two 15 s trips to the mine bring two 1001 materials: one for the first part's
                // level-up and one for part 2, which becomes 2002. Meanwhile the waves hit the
                // base, so its HP ends below 500.
                p.Run("click StartCom/StartBtn\nclick GMOnBtn\nclick GMCom/AddGold\nclick GMOffBtn\nclick BottomCom/BaseBuildingCom/LevelUpBtn\n" +
                      "click KuangShanAreaBtn\nwait 15\nclick GoHomeBtn\nclick KuangShanAreaBtn\nwait 15\nclick GoHomeBtn\nclick BottomCom/Equipment\nclick BottomCom/EquipmentCom/LevelUpBtn\n" +
                      "click BottomCom/EquipmentCom/Part2\nclick BottomCom/EquipmentCom/LevelUpBtn\nclick BottomCom/EquipmentCom/Part1\n" +
                      WinChallengeC1 + "\nclick ConfigBtn\nclick ConfigCom/SaveGameDataBtn");
                gold = p.Battle.currentGold;
                wave = p.Battle.HomeArea.currentWaveIndex;
                baseHP = p.Battle.baseBuilding.numericCom[NumericType.HP];
                skills = SkillIds(p.Battle);
                equips = p.Battle.EquipmentCom.GetEquipmentIdArr().ToArray();
                // Guards the setup (a damaged base, both items levelled, one learnt skill), and
                // the message prints the values if the script went another way.
                Assert.True(baseHP < 500 && equips[0] != 1001 && equips[1] == 2002 && skills.Length == 1, $"hp {baseHP} equip {equips[0]} {equips[1]}");
            }

            using (var p = new Play(keepRecord: true))
            {
                // The continue button shows because the record file holds the first run's save.
                Assert.True(p.Panel.StartCom.ContinueLastTurnBtn.Visible);
                p.Run("click StartCom/ContinueLastTurnBtn\nwait 1");

                Assert.Equal(gold, p.Battle.currentGold);
                Assert.Equal(gold + "", p.Panel.Gold.text);
                Assert.Equal(wave, p.Battle.HomeArea.currentWaveIndex);
                Assert.Equal(2, p.Battle.baseBuilding.Level);
                Assert.Equal(baseHP, p.Battle.baseBuilding.numericCom[NumericType.HP]);
                Assert.Equal(equips, p.Battle.EquipmentCom.GetEquipmentIdArr());
                Assert.Equal(skills, SkillIds(p.Battle));
                Assert.Contains(typeof(BombShieldBuffComponent), EquipSkills(p.Battle));   // 铁盾's skill comes back with it
                Assert.True(Challenges.ChallengeCDLeftDict.ContainsKey(1001));
                // The first run waited 15 s twice, so the restored game time is at least 30.
                Assert.True(p.Battle.GameTime >= 30, "game time " + p.Battle.GameTime);
                // the equipment panel shows the restored item, so a level-up starts from it
                Assert.Equal(((EquipmentResConfig)p.Battle.configCom.Get(typeof(EquipmentResConfig), equips[0])).EquimentName,
                    p.Panel.BottomCom.EquipmentCom.curEquipName.text);
            }
        }

        [Fact]
        public void Loss_Ad_Prize_RebornPanel_ResumesTheWaves()
        {
            using var p = new Play();
            // a learnt skill, then the hero away in the mine while the waves break the base
            p.Run("click StartCom/StartBtn\n" + WinChallengeC1 + "\nclick GMOnBtn\nclick GMCom/AddGold\nclick GMOffBtn\n" +
                  "click BottomCom/BaseBuildingCom/LevelUpBtn\nclick KuangShanAreaBtn\nwait 20\n" +
                  "click BottomCom/Equipment\nclick BottomCom/EquipmentCom/Part2\nclick BottomCom/EquipmentCom/LevelUpBtn\nwait 50");
            // Once the base falls, the global mask controller is at page 0, and the lost run's
            // skills are stored under the LoseHeader key, one skill here.
            Assert.Equal(0, p.Panel.GlobalMaskCtrl.selectedIndex);
            int[] skills = JsonMapper.ToObject<SkillDataInfo[]>(PlayerPrefs.GetString("LoseHeaderSkillDataArr")).Select(s => s.SkillId).ToArray();
            Assert.Single(skills);

            // RebornPrizeBtn hides once clicked. Reborn opens skill select in state 1 with 8 books
            // and brings back the saved skill, 铁盾's skill and base level 2.
            p.Run("click StartCom/RebornBtn\nclick StartCom/RebornPrizeBtn");
            Assert.False(p.Panel.StartCom.RebornPrizeBtn.Visible);
            Assert.True(p.Panel.SkillSelectCom.Visible);
            Assert.Equal(1, p.Panel.SkillSelectCom.SelectState.selectedIndex);
            Assert.Equal(8, p.Panel.SkillSelectCom.SkillList.numChildren);
            Assert.Equal(skills, SkillIds(p.Battle));
            Assert.Contains(typeof(BombShieldBuffComponent), EquipSkills(p.Battle));
            Assert.Equal(2, p.Battle.baseBuilding.Level);

            // Saving the skill layout resumes the waves. After 12 s, wave index 1 is running and
            // the LoseHeader wave key has been deleted.
            p.Run("click SkillSelectCom/SaveSkillConfig\nwait 12");
            Assert.Equal(1, p.Battle.HomeArea.currentWaveIndex);
            Assert.NotEmpty(p.Battle.HomeArea.MonsterDict);
            Assert.False(PlayerPrefs.HasKey("LoseHeaderWaveIndex"));
        }

        [Fact]
        public void Challenge_WonDropsBooks_AndInItsCDCannotBeEntered()
        {
            using var p = new Play();
            p.Run("click StartCom/StartBtn\nclick ChallengeBtn");
            // Opening the challenge list sets the tip controller to 1; cancelling later puts it
            // back to 0.
            Assert.Equal(1, p.Panel.ChallengeTipCtrl.selectedIndex);
            p.Run("click ChallengeList/C1");
            Assert.True(p.Panel.ChallengeCom.Visible);
            Assert.Equal("哥布林首领", p.Panel.ChallengeCom.ChallengeMonster.MonsterNameText.text);

            // Clicks until the boss panel closes, at most 5 times, so a boss that never dies fails
            // the asserts instead of hanging.
            for (int i = 0; i < 5 && p.Panel.ChallengeCom.Visible; i++)
            {
                p.Run("click ChallengeCom/ClickArea");
            }
            Assert.False(p.Panel.ChallengeCom.Visible);
            Assert.True(p.Panel.SkillSelectCom.Visible);
            Assert.Equal(3, p.Panel.SkillSelectCom.SkillList.numChildren);   // C1 drops 3 books at 100%

            // C1 is now in its CD, so choosing it again does not open the boss panel.
            p.Run("click ChallengeBtn\nclick ChallengeList/C1");
            Assert.False(p.Panel.ChallengeCom.Visible);
            p.Run("click ChallengeList/CancelBtn");
            Assert.Equal(0, p.Panel.ChallengeTipCtrl.selectedIndex);

            // a click deals the damage a learnt skill recalculates: 背水一战, +35% below 45% HP (no critical hits)
            p.Run("click SkillSelectCom/StartGame");
            // Critical hits are off, so every click deals the same computed damage and the two
            // hits can be compared.
            p.Battle.hero.numericCom.Set(NumericType.CriticalHitPercent, 0);
            Assert.True(HeroEntitySystem.AddSkill(p.Battle.hero, Game.Scene.GetComponent<SkillSelectComponent>().CreateSkillConfigEntity(1021)));
            p.Run("click ChallengeBtn\nclick ChallengeList/C2\nclick ChallengeCom/ClickArea");
            // C2's boss starts at 300 HP, so the first hit is 300 minus what is left. At 100 of
            // 300 HP (about 33%, under 45%) the second hit must be larger.
            int fullHPHit = 300 - Challenges.challengeMonster.numericCom[NumericType.HP];
            Challenges.challengeMonster.SetHPData(100);
            p.Run("click ChallengeCom/ClickArea");
            Assert.True(100 - Challenges.challengeMonster.numericCom[NumericType.HP] > fullHPHit, "hit " + fullHPHit);
        }

        [Fact]
        public void GMButtons_ChangeTheirNumbers_SlidersCappedByTheData()
        {
            using var p = new Play();
            p.Run("click StartCom/StartBtn\nclick GMOnBtn\nclick GMCom/AddDamage\nclick GMCom/AddCriticalP\nclick GMCom/SubHP\nclick GMCom/AddGold");
            // The GM buttons raise damage to 342 and critical chance to 32%, take HP below 620 and
            // set gold to 50000.
            Assert.Equal("342", p.Panel.BottomCom.DamageText.text);
            Assert.Equal("32%", p.Panel.BottomCom.CriticlePercentText.text);
            Assert.True(p.Battle.hero.numericCom[NumericType.HP] < 620);
            Assert.Equal(50000, p.Battle.currentGold);

            p.Run("set GMCom/WaveIndexSlider 20\nclick GMCom/SetWaveIndexBtn\nset GMCom/SkillLevelSlider 10\nclick GMCom/SkillModifyBtn");
            Assert.Equal(4, p.Battle.HomeArea.currentWaveIndex);               // slider capped at the 5 home waves
            Assert.Contains("Lv.5", p.Host.Show("SkillSelectCom/SkillList"));  // and at the 5 skill levels
        }

        [Fact]
        public void BottomTabs_SwitchPanels()
        {
            using var p = new Play();
            p.Run("click StartCom/StartBtn\nclick BottomCom/Skill");
            // Skill is tab 2, and after the switch only its component is internally visible.
            Assert.Equal(2, p.Panel.BottomCom.BottomBtnCtrl.selectedIndex);
            Assert.True(p.Panel.BottomCom.SkillCom.self.internalVisible);
            Assert.False(p.Panel.BottomCom.BaseBuildingCom.self.internalVisible);
            p.Run("click BottomCom/Equipment");
            Assert.True(p.Panel.BottomCom.EquipmentCom.self.internalVisible);
            Assert.False(p.Panel.BottomCom.SkillCom.self.internalVisible);
        }

        [Fact]
        public void Thanks_NewPlayerMask_AndQuit()
        {
            using var p = new Play();
            p.Run("click StartCom/ThanksBtn");
            // The thanks tween starts playing. The new-player mask opens on XinShouBtn and closes
            // when it is clicked, which resets XinShouCtrl to 0.
            Assert.True(p.Panel.StartCom.ThankTween.playing);
            p.Run("click StartCom/StartBtn\nclick XinShouBtn");
            Assert.True(p.Panel.XinshowMaskCom.self.internalVisible);
            p.Run("click XinshowMaskCom");
            Assert.Equal(0, p.Panel.XinShouCtrl.selectedIndex);
            Assert.False(p.Panel.XinshowMaskCom.self.internalVisible);

            // OverTurn ends the run, after which QuitBtn on the start panel sets Host.Quit.
            p.Run("click ConfigBtn\nclick ConfigCom/OverTurnBtn\nclick StartCom/QuitBtn");
            Assert.True(p.Host.Quit);
        }

        [Fact]
        public void RecordKeys_WrittenBySave_DeletedByClearRecord()
        {
            using (var p = new Play())
            {
                p.Run("click StartCom/StartBtn\nwait 1\nclick ConfigBtn\nclick ConfigCom/SaveGameDataBtn");
                // A save writes every key in RecordArray. With no challenge played, the CD
                // dictionary is an empty JSON array; spaces are stripped before the comparison.
                Assert.All(CommonStringValue.RecordArray, key => Assert.True(PlayerPrefs.HasKey(key), key));
                Assert.Equal("[]", PlayerPrefs.GetString("ChallengeCDDict").Replace(" ", ""));
            }
            using (var p = new Play(keepRecord: true))
            {
                Assert.True(p.Panel.StartCom.ContinueLastTurnBtn.Visible);
                // ClearRecordBtn deletes every record key and hides the continue button within the
                // same run.
                p.Run("click GMOnBtn\nclick GMCom/ClearRecordBtn\nclick GMOffBtn");
                Assert.DoesNotContain(CommonStringValue.RecordArray, PlayerPrefs.HasKey);
                Assert.False(p.Panel.StartCom.ContinueLastTurnBtn.Visible);
            }
        }

        [Fact]
        public void LoseRecordKeys_WrittenOnALoss_ClearedWithTheirPrizeByANewGame_ALossBeforeWave1RebornsToWave1()
        {
            using var p = new Play();
            // Ending the run after 12 s counts as a loss: RebornBtn appears and every RebornArray
            // key is written under the LoseHeader prefix.
            p.Run("click StartCom/StartBtn\nwait 12\nclick ConfigBtn\nclick ConfigCom/OverTurnBtn");
            Assert.True(p.Panel.StartCom.RebornBtn.Visible);
            Assert.All(CommonStringValue.RebornArray, key => Assert.True(PlayerPrefs.HasKey(CommonStringValue.LoseHeader + key), key));
            Assert.Equal(0, PlayerPrefs.GetInt("LoseHeaderWaveIndex"));   // the wave lost on (1) is played again

            // Starting a new game instead of claiming the prize deletes every lose key and hides
            // the prize button.
            p.Run("click StartCom/RebornBtn\nclick StartCom/StartBtn");   // the prize left unclaimed
            Assert.DoesNotContain(CommonStringValue.RebornArray, key => PlayerPrefs.HasKey(CommonStringValue.LoseHeader + key));
            Assert.False(p.Panel.StartCom.RebornPrizeBtn.Visible);

            // A second loss after only 2 s still reborns to wave 1 once the skills are saved and
            // 12 s pass.
            p.Run("wait 2\nclick ConfigBtn\nclick ConfigCom/OverTurnBtn\nclick StartCom/RebornBtn\nclick StartCom/RebornPrizeBtn\n" +
                  "click SkillSelectCom/SaveSkillConfig\nwait 12");
            Assert.Equal(1, p.Battle.HomeArea.currentWaveIndex);
            Assert.NotEmpty(p.Battle.HomeArea.MonsterDict);
        }

        [Fact]
        public void ChallengeCD_DataRoundTrips_EndsAfterItsLeftTime_TimeOutStartsIt()
        {
            using var p = new Play();
            p.Run("click StartCom/StartBtn");
            // Loads one CD entry and reads it back through GetChallengeTimeData. Adding an empty
            // string turns each JsonData value into text for the comparison.
            Challenges.StartChallengeTimeByData(JsonMapper.ToObject<JsonData[]>("[{\"ChallengeId\":1002,\"ChallengeLeftTime\":500}]"));
            JsonData[] saved = JsonMapper.ToObject<JsonData[]>(Challenges.GetChallengeTimeData());
            Assert.Equal("1002", saved.Single()["ChallengeId"] + "");
            Assert.Equal("500", saved.Single()["ChallengeLeftTime"] + "");

            p.Run("wait 5.2\nclick ChallengeBtn\nclick ChallengeList/C2");   // 5 s left, not the full 30 s CD
            Assert.True(p.Panel.ChallengeCom.Visible);

            p.Run("wait 16");                                                  // C2's Duration (15 s) runs out
            Assert.False(p.Panel.ChallengeCom.Visible);
            Assert.InRange(Challenges.ChallengeCDLeftDict[1002], 28f, 30f);   // the full CD
        }
    }
}
