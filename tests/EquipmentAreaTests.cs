/*
 * Drives a fresh Play per test through scripted clicks and waits, then checks the battle state and
 * the Host's text dump of the panel. Most tests start a new game, add gold through the GM panel
 * and put materials straight into EquipmentComponent with AddMat rather than clearing areas, so
 * level-ups can be tested without long play. Gold is checked as 50000 minus each cost. Hero
 * numbers are checked as the hero's own share plus the equipped items' sums, so a change to the
 * equipment, building or area tables shows up here.
 */
using ETModel;
using Xunit;

namespace ETHotfix.Tests
{
    // Equipment (EquipmentComponent), the base building (BaseBuildingEntity) and the explore areas.
    public class EquipmentAreaTests
    {
        /// <summary>
        /// A new game: the start button, then a one-second wait before the next command.
        /// </summary>
        private const string NewGame = "click StartCom/StartBtn\nwait 1";
        /// <summary>
        /// Opens the GM panel and adds gold; the balance becomes 50000, which every cost below is
        /// subtracted from.
        /// </summary>
        private const string GMGold = "click GMOnBtn\nclick GMCom/AddGold";

        /// <summary>
        /// Reads the held count of one material id straight from the equipment component's
        /// dictionary.
        /// </summary>
        private static int Mat(Play p, int id) => p.Battle.EquipmentCom.matCountDic[id];

        /// <summary>
        /// Area buttons count as open when the object at that path is touchable; a button becomes
        /// touchable only once the base building's level opens it.
        /// </summary>
        private static bool Touchable(Play p, string path) => p.Host.Find(path).touchable;

        [Fact]
        public void Equipment_LevelsUp_WithGoldAndMaterial_RefusedWithout()
        {
            using var p = new Play();
            // With neither gold nor material, the refusal tip names the material, so the material
            // shortage is reported ahead of the gold shortage.
            p.Run(NewGame + "\nclick BottomCom/Equipment\nclick BottomCom/EquipmentCom/Part2\nclick BottomCom/EquipmentCom/LevelUpBtn");
            Assert.Contains("TipText \"材料不足\"", p.Host.Show("BottomCom/EquipmentCom"));

            p.Battle.EquipmentCom.AddMat(1001);                 // what a KuangShan clear drops
            Assert.Contains("MatTip \"金矿x1\"", p.Host.Show(null));
            p.Run("wait 1\nclick BottomCom/EquipmentCom/LevelUpBtn");
            Assert.Contains("TipText \"金币不足\"", p.Host.Show("BottomCom/EquipmentCom"));
            // Defence 7 is the hero's 5 plus 2 from the starting part-2 item (13 = 5 + 8 after the
            // swap), so the refused level-up left the hero unchanged.
            Assert.Equal(7, p.Battle.hero.numericCom[NumericType.Defence]);

            p.Run(GMGold + "\nclick BottomCom/EquipmentCom/LevelUpBtn");
            string shown = p.Host.Show("BottomCom");
            Assert.Contains("curEquipName \"铁盾\"", shown);
            Assert.Contains("DefenceText \"13\"", shown);          // 5 hero + 8 铁盾
            // One level-up takes 30 gold and the single 1001 held: 50000 - 30 = 49970, and the
            // material count drops from 1 to 0.
            Assert.Equal(50000 - 30, p.Battle.currentGold);
            Assert.Equal(0, Mat(p, 1001));
            Assert.NotNull(p.Battle.hero.GetComponent<BombShieldBuffComponent>()); // 铁盾's skill 2002 joined
        }

        [Fact]
        public void BaseBuilding_LevelsUpWithGold_OpensItsAreas_RefusedWithoutGold()
        {
            using var p = new Play();
            // At level 1 with 0 gold the level-up is refused, and no area button is touchable yet.
            p.Run(NewGame + "\nclick BottomCom/BaseBuildingCom/LevelUpBtn");
            Assert.Equal(1, p.Battle.baseBuilding.Level);
            Assert.Contains("TipText \"金币不足升级失败\"", p.Host.Show("BottomCom/BaseBuildingCom"));
            Assert.False(Touchable(p, "KuangShanAreaBtn"));

            // Level 1 to 2 costs 40 gold, leaving 49960. It raises the base to 500/500 HP and 5
            // defence, and opens KuangShan only, because JiaoTang needs a higher level.
            p.Run(GMGold + "\nclick BottomCom/BaseBuildingCom/LevelUpBtn");
            Assert.Equal(2, p.Battle.baseBuilding.Level);
            Assert.Equal(50000 - 40, p.Battle.currentGold);
            Assert.Contains("BaseBlood 500/500", p.Host.Show("BaseBlood"));
            Assert.Contains("DefenceText \"5\"", p.Host.Show("BottomCom/BaseBuildingCom"));
            Assert.True(Touchable(p, "KuangShanAreaBtn"));
            Assert.False(Touchable(p, "JiaoTangAreaBtn"));
        }

        [Fact]
        public void Area_ButtonTakesHeroThere_KillsDropItsMaterial_GoHomeAndDeathBringHimBack()
        {
            using var p = new Play();
            // KuangShanAreaBtn moves the hero and the monster view into that area, which sits at
            // index 3 of the area list; home is index 0.
            p.Run(NewGame + "\n" + GMGold + "\nclick BottomCom/BaseBuildingCom/LevelUpBtn\nclick KuangShanAreaBtn");
            Assert.Contains("[MonsterViewCtrl=KuangShan]", p.Host.Show(null));
            Assert.Equal(3, p.Battle.currentHeroAreaIndex);

            p.Run("wait 12");                                  // three 矿洞蝙蝠 (row 8001) killed
            Assert.Equal(1, Mat(p, 1001));
            Assert.Contains("MatTip \"金矿x1\"", p.Host.Show("MatTip"));

            p.Run("click GoHomeBtn");
            Assert.Contains("[MonsterViewCtrl=Home]", p.Host.Show(null));
            Assert.Equal(0, p.Battle.currentHeroAreaIndex);

            // Practise is another area. The loop clicks SubHP until the hero dies, at most 20
            // times, so a hero who never dies fails the asserts instead of looping forever.
            p.Run("click PractiseBtn\nwait 1");
            Assert.Contains("[MonsterViewCtrl=Practise]", p.Host.Show(null));
            for (int i = 0; i < 20 && !p.Battle.hero.isDead; i++)
            {
                p.Run("click GMCom/SubHP");
            }
            // Death sends the hero home from any area, as GoHomeBtn does.
            Assert.Contains("[MonsterViewCtrl=Home]", p.Host.Show(null));
            Assert.Equal(0, p.Battle.currentHeroAreaIndex);
        }

        // Browsing to an item's second target levels up into it; the new item's view starts at its first target.
        [Fact]
        public void Equipment_BrowsedTarget_IsWhatLevelsUp_AndItsPropertiesReplaceTheOld()
        {
            using var p = new Play();
            // RightBtn browses from the item's first target to its second, whose material line
            // reads 宝珠 with 0 of 1 held.
            p.Run(NewGame + "\n" + GMGold + "\nclick BottomCom/Equipment\nclick BottomCom/EquipmentCom/RightBtn");
            Assert.Contains("MaterialText \"宝珠  0/1\"", p.Host.Show("BottomCom/EquipmentCom"));
            p.Run("click BottomCom/EquipmentCom/LeftBtn\nclick BottomCom/EquipmentCom/LeftBtn");  // wraps round
            Assert.Contains("targetEquipName \"火焰剑\"", p.Host.Show("BottomCom/EquipmentCom"));

            // The level-up below succeeds only if 1002 is the material the browsed target asks
            // for.
            p.Battle.EquipmentCom.AddMat(1002);
            p.Run("click BottomCom/EquipmentCom/LevelUpBtn");
            string shown = p.Host.Show("BottomCom");
            Assert.Contains("curEquipName \"火焰剑\"", shown);
            Assert.Contains("targetEquipName \"神剑\"", shown);
            Assert.Contains("DamageText \"46\"", shown);           // 40 + 6 (铁剑's 2 taken off)
            Assert.Contains("CriticlePercentText \"17%\"", shown); // 10 + 2 棉袄 + 5
            // This level-up also costs 30 gold.
            Assert.Equal(50000 - 30, p.Battle.currentGold);
        }

        // A continued game shows the saved items in the equipment tab and levels up from them.
        [Fact]
        public void Equipment_ContinuedGame_ShowsTheSavedItem()
        {
            using (var first = new Play())
            {
                // The first run levels up the part shown first and saves through the config panel.
                // Leaving the using block disposes its Host before the second run reads the same
                // record file.
                first.Run(NewGame + "\n" + GMGold + "\nclick BottomCom/Equipment");
                first.Battle.EquipmentCom.AddMat(1001);
                first.Run("click BottomCom/EquipmentCom/LevelUpBtn\nclick ConfigBtn\nclick ConfigCom/SaveGameDataBtn");
            }
            // keepRecord reuses the static record path, so this run continues from the first run's
            // save.
            using var p = new Play(keepRecord: true);
            p.Run("click StartCom/ContinueLastTurnBtn\nwait 1\nclick BottomCom/Equipment");
            string shown = p.Host.Show("BottomCom");
            Assert.Contains("curEquipName \"钢剑\"", shown);
            Assert.Contains("targetEquipName \"神剑\"", shown);
            Assert.Contains("DamageText \"50\"", shown);
        }

        // The equipped items' sums (the lose summary) and the hero's numbers agree, also after a death and reborn.
        [Fact]
        public void EquippedItems_PropertySums_ReachTheHeroOnce_AlsoAfterReborn()
        {
            using var p = new Play();
            p.Run(NewGame + "\n" + GMGold);
            EquipmentComponent equip = p.Battle.EquipmentCom;
            // The starting item sums are damage 2, max HP 20 and attack speed 50, read from the
            // items alone and not from the hero.
            Assert.Equal(2, equip.GetPropertyByType(NumericType.Damage));
            Assert.Equal(20, equip.GetPropertyByType(NumericType.MaxHP));
            Assert.Equal(50, equip.GetPropertyByType(NumericType.AttackSpeed));

            equip.AddMat(1003);                                // 蛮力护符 -> 洪荒之力
            // Part 4 turns 蛮力护符 into 洪荒之力, which raises the attack-speed sum from 50 to 200. The
            // hero's 1200 therefore leaves 1000 as its own share.
            p.Run("click BottomCom/Equipment\nclick BottomCom/EquipmentCom/Part4\nclick BottomCom/EquipmentCom/LevelUpBtn");
            Assert.Equal(200, equip.GetPropertyByType(NumericType.AttackSpeed));
            Assert.Equal(1200, p.Battle.hero.numericCom[NumericType.AttackSpeed]);

            for (int i = 0; i < 20 && !p.Battle.hero.isDead; i++)
            {
                p.Run("click GMCom/SubHP");
            }
            // Nine seconds after death the hero is back. Attack speed is still 1200, not 1400, so
            // the item sums are applied once; max HP and damage also match GetPropertyData.
            p.Run("wait 9");
            Assert.False(p.Battle.hero.isDead);
            HeroPropertyInfo info = p.Battle.hero.GetPropertyData();
            Assert.Equal(1200, p.Battle.hero.numericCom[NumericType.AttackSpeed]);
            Assert.Equal(info.MaxHP, p.Battle.hero.numericCom[NumericType.MaxHP]);
            Assert.Equal(info.Damage, p.Battle.hero.numericCom[NumericType.Damage]);
        }

        // Wudi and Delay cost gold or, without it, change nothing.
        [Fact]
        public void BaseBuilding_WudiAndDelay_CostGold_WithoutGoldChangeNothing()
        {
            using var p = new Play();
            // With 0 gold both buttons are refused: neither flag is set and gold stays at 0.
            p.Run(NewGame + "\nclick BottomCom/BaseBuildingCom/WudiBtn\nclick BottomCom/BaseBuildingCom/DelayBtn");
            Assert.False(p.Battle.baseBuilding.isWudi);
            Assert.False(p.Battle.baseBuilding.isDelay);
            Assert.Equal(0, p.Battle.currentGold);

            int count = p.Battle.HomeArea.NextWaveLeftTime;
            // Wudi and Delay together cost 30 of the 50000, and Delay pushes the next home wave 60
            // further off.
            p.Run(GMGold + "\nclick BottomCom/BaseBuildingCom/WudiBtn\nclick BottomCom/BaseBuildingCom/DelayBtn");
            Assert.Equal(50000 - 20 - 10, p.Battle.currentGold);
            Assert.Equal(count + 60, p.Battle.HomeArea.NextWaveLeftTime);
            Assert.True(p.Battle.baseBuilding.isWudi);
            // While Wudi is on, 100 damage leaves the level-1 base at its full 250, and the Wudi
            // button cannot be pressed again.
            p.Battle.baseBuilding.TakeDamage(100);
            Assert.Contains("BaseBlood 250/250", p.Host.Show("BaseBlood"));
            Assert.False(Touchable(p, "BottomCom/BaseBuildingCom/WudiBtn"));
        }

        // Each level's AreaOpenList opens those areas, also for a building set to a saved level; every area's rows ship.
        [Fact]
        public void AreaOpenList_OpensTheListedAreas_AndEveryAreaHasItsMonsterAndMaterialRows()
        {
            using var p = new Play();
            // Two level-ups reach level 3, which opens Ronglu but not FuHuDong.
            p.Run(NewGame + "\n" + GMGold + "\nclick BottomCom/BaseBuildingCom/LevelUpBtn\nclick BottomCom/BaseBuildingCom/LevelUpBtn");
            Assert.True(Touchable(p, "RongluAreaBtn"));
            Assert.False(Touchable(p, "FuHuDongAreaBtn"));

            // SetLevel jumps straight to level 5, the path a saved level takes. It must open all
            // nine area buttons just as level-ups would.
            p.Battle.baseBuilding.SetLevel(5);
            ConfigComponent config = Game.Scene.GetComponent<ConfigComponent>();
            foreach (string btn in new[] { "KuangShan", "JiaoTang", "Ronglu", "FuHuDong", "HeJiEn", "ShiShen", "TianShi", "JiTan", "YongHeng" })
            {
                Assert.True(Touchable(p, btn + "AreaBtn"), btn);
            }
            // Area indexes 3 to 11 are the nine explore areas, and each must find a monster row in
            // MonsterResConfig.
            for (int i = 3; i <= 11; i++)
            {
                AreaBaseComponent area = p.Battle.AreaCom[i];
                Assert.NotNull(config.Get(typeof(MonsterResConfig), area.GetMonsterConfigId()));
            }
            // MaterialResConfig holds 12 rows.
            Assert.Equal(12, config.GetAll(typeof(MaterialResConfig)).Length);
        }
    }
}
