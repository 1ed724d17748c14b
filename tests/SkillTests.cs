/*
 * Drives whole games through the scripted Play harness (clicks, drops, sets, waits) and checks the
 * hero's skills: the panel that deals skill books onto slots, and each skill's effect in battle.
 * Most tests start with Begin, which turns off the hero's automatic attack so that only the test's
 * own Hit calls strike. Learn then adds a skill straight to the hero without the panel, and the
 * tests force rates, HP and defence to make outcomes fixed. Seat and HP read monsters and numbers
 * from the current battle area. Every helper looks up the hero through the global Game.Scene at
 * the moment it is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ETModel;
using Xunit;

namespace ETHotfix.Tests
{
    // The skill panel, and each skill's rule in battle (level-1 paras from res/Config/SkillLevelConfig.txt).
    public class SkillTests
    {
        /// <summary>
        /// An expression-bodied property, so it is evaluated on each access and gives whatever hero
        /// the battle component holds at that moment, including after a new game starts within one
        /// test.
        /// </summary>
        private static HeroEntity Hero => Game.Scene.GetComponent<BattleComponent>().hero;
        private static NumericComponent Num => Hero.numericCom;
        private static HeroAttackComponent Atk => Hero.GetComponent<HeroAttackComponent>();

        // A new game with the hero's own attack stopped, so that each test makes every hit; seconds of play after the start.
        private static Play Begin(float seconds = 0.1f)
        {
            // The start click and a 0.1 s wait come before the attack is turned off, so the battle
            // and its hero exist when Atk is read. The remaining seconds minus 0.1 are then
            // waited, so the total play time equals seconds. For example, Begin(20f) waits 0.1 s
            // and then 19.9 s, and the default of 0.1 waits 0 s. Invariant formatting keeps a
            // decimal point in the script whatever the current culture is.
            var p = new Play();
            p.Run("click StartCom/StartBtn\nwait 0.1");
            Atk.EnableAttack(false);
            p.Run(FormattableString.Invariant($"wait {seconds - 0.1f}"));
            return p;
        }

        /// <summary>
        /// Builds the entity for a skill row id through the selection component, sets its level,
        /// and requires AddSkill to report success. The cast to T throws if the id's entity is of
        /// another type, so a mismatched id and type fails the test here.
        /// </summary>
        private static T Learn<T>(int id, int level = 1) where T : BaseSkillConfigEntity
        {
            var entity = Game.Scene.GetComponent<SkillSelectComponent>().CreateSkillConfigEntity(id);
            entity.SetLevel(level);
            Assert.True(HeroEntitySystem.AddSkill(Hero, entity));
            return (T)entity;
        }

        /// <summary>
        /// Maps the monster ids stored for a seat to their entities. ToList takes a snapshot, so
        /// monsters killed or disposed later stay in the returned list and can still be read.
        /// </summary>
        private static List<MonsterEntity> Seat(int seat)
        {
            var area = Game.Scene.GetComponent<BattleComponent>().GetCurrentArea();
            return area.SeatMonsterList[seat].Select(id => area.MonsterDict[id]).ToList();
        }

        /// <summary>
        /// Sets the target and runs one attack action. Tests whose skill changes only the hero's
        /// own numbers pass no target.
        /// </summary>
        private static void Hit(MonsterEntity target = null)
        {
            Atk.AttackTarget = target;
            Atk.AttackAction();
        }

        private static int HP(GameUnit unit) => unit.numericCom[NumericType.HP];

        [Fact]
        public void SkillPanel_BooksDroppedOnSlotsAndSaved_JoinTheHero_KillsLevelThemUp_SameSkillReplaces()
        {
            // Uses a plain Play instead of Begin, so the hero's attack is never turned off here.
            // One second of play passes before the GM panel opens.
            using var p = new Play();
            p.Run("click StartCom/StartBtn\nwait 1\nclick GMOnBtn");
            var sel = Game.Scene.GetComponent<SkillSelectComponent>();
            var skills = Hero.GetComponent<HeroSkillComponent>().skillComDict;

            // the GM slider stops at the top level the skill tables have
            p.Run("set GMCom/SkillLevelSlider 10\nclick GMCom/SkillModifyBtn");
            // A slider of 10 opens the panel with 8 books. Each book must sit at its LevelCount,
            // which shows that levels above the table are held at the top one.
            Assert.True(p.Panel.SkillSelectCom.Visible);
            Assert.Equal(8, sel.SkillToollist.Count);
            Assert.All(sel.SkillToollist, t => Assert.Equal(t.skillEntity.LevelCount, t.skillEntity.level));
            // Starting with no book dropped must leave the hero without any skill.
            p.Run("click SkillSelectCom/StartGame");
            Assert.False(p.Panel.SkillSelectCom.Visible);
            Assert.Empty(skills);

            p.Run("set GMCom/SkillLevelSlider 1\nclick GMCom/SkillModifyBtn");
            // The dealt ids are recorded to compare them with the new deal. Assert.NotEqual
            // compares the two sequences element by element, so the same ids in another order
            // would also pass.
            int[] dealt = sel.SkillToollist.Select(t => t.skillEntity.config.Id).ToArray();
            p.Run("click SkillSelectCom/ChangeSkillBtn");
            Assert.Equal(8, p.Panel.SkillSelectCom.SkillList.numChildren);
            Assert.NotEqual(dealt, sel.SkillToollist.Select(t => t.skillEntity.config.Id));

            // These entities are taken before the drop, because the hero's skill components must
            // later carry these very entities, with slot 1's entity first.
            var first = sel.SkillToollist[0].skillEntity;
            var second = sel.SkillToollist[1].skillEntity;
            p.Run("drop SkillSelectCom/SkillList/0 SkillSelectCom/Skill1\ndrop SkillSelectCom/SkillList/1 SkillSelectCom/Skill2");
            Assert.Contains($"title \"{first.SkillLevelName}\"", p.Host.Show("SkillSelectCom/Skill1"));
            Assert.Empty(skills); // learnt on save
            // Saving is what learns the books. The bottom Skill tab is then opened so its text can
            // be read.
            p.Run("click SkillSelectCom/StartGame\nclick BottomCom/Skill");
            Assert.Equal(new[] { first, second }, skills.Values.Select(s => s.paraEntity));
            string tab = p.Host.Show("BottomCom/SkillCom");
            Assert.Contains($"Skill1 \"{first.config.DisplayName}\"", tab);
            Assert.Contains($"Skill2 \"{second.config.DisplayName}\"", tab);
            Assert.Contains($"SkillDesText \"{first.GetSkillDesc()}\"", tab);
            // At level 1 the exp bar's maximum is 5, the same value the next test sees through its
            // callback.
            Assert.Contains("ExpBar 0/5", tab);

            // the hero fights; each kill gives every skill 1 exp; at 5 the first levels up with a tip and a new description
            Atk.EnableAttack();
            string desc1 = first.GetSkillDesc();
            bool tip = false;
            // Polls in 0.1 s steps, up to 900 steps (90 s of play), until the level-up tip naming
            // the first skill and level 2 appears anywhere in the UI dump. The loop stops as soon
            // as the tip is found.
            for (int i = 0; i < 900 && !tip; i++)
            {
                p.Run("wait 0.1");
                tip = p.Host.Show("").Contains($"SkillTipText \"{first.config.DisplayName} 已升至2级\"");
            }
            Assert.True(tip);
            // The second skill is also at level 2 because each kill gave exp to both skills.
            Assert.Equal(2, second.level);
            tab = p.Host.Show("BottomCom/SkillCom");
            Assert.Contains("LevelText \"2\"", tab);
            // The level-2 bar's maximum is 12. The current exp is read from the entity because it
            // depends on how many kills came after the level-up.
            Assert.Contains($"ExpBar {first.Experience}/12", tab);
            Assert.Contains($"SkillDesText \"{first.GetSkillDesc()}\"", tab);
            Assert.NotEqual(desc1, first.GetSkillDesc());

            // a book of a learnt skill, dropped on another slot, replaces that skill
            p.Run("set GMCom/SkillLevelSlider 3\nclick GMCom/SkillModifyBtn");
            // Redeals up to 50 times until a book of the same skill id as the second learnt skill
            // appears. If it never does, index stays -1 and the list indexer below throws, which
            // fails the test.
            int index = -1;
            for (int i = 0; i < 50 && index < 0; i++)
            {
                index = sel.SkillToollist.FindIndex(t => t.skillEntity.config.Id == second.config.Id);
                if (index < 0)
                {
                    p.Run("click SkillSelectCom/ChangeSkillBtn");
                }
            }
            var again = sel.SkillToollist[index].skillEntity;
            // The book is dropped on slot 5, not the slot its skill already holds. After saving,
            // the hero still has two skills, and the component keyed by that skill's type now
            // carries the new level-3 entity.
            p.Run($"drop SkillSelectCom/SkillList/{index} SkillSelectCom/Skill5\nclick SkillSelectCom/StartGame");
            Assert.Equal(2, skills.Count);
            Assert.Same(again, skills[HeroEntitySystem.GetSkillComponentType(again)].paraEntity);
            Assert.Equal(3, again.level);

            // a book dropped, then the turn ended unsaved: the next game's panel learns only its own book
            p.Run("click GMCom/SkillModifyBtn\ndrop SkillSelectCom/SkillList/0 SkillSelectCom/Skill1\nclick ConfigBtn\nclick ConfigCom/OverTurnBtn\n" +
                  "click StartCom/StartBtn\nwait 1\nclick GMCom/SkillModifyBtn");
            // After the ended turn and a new game, this game's first book is dropped and saved.
            // The hero must then hold exactly that entity: neither the unsaved book from the ended
            // turn nor the two skills learnt before remain.
            var book = sel.SkillToollist[0].skillEntity;
            p.Run("drop SkillSelectCom/SkillList/0 SkillSelectCom/Skill2\nclick SkillSelectCom/StartGame");
            Assert.Equal(new[] { book }, Hero.GetComponent<HeroSkillComponent>().skillComDict.Values.Select(s => s.paraEntity));
        }

        [Fact]
        public void EverySkillRow_JoinsTheHero_HandsOnItsExp_ItsDescriptionFilledAtEachLevel_ChangesWithIt()
        {
            using var p = Begin();
            var skills = Hero.GetComponent<HeroSkillComponent>().skillComDict;
            // Walks every row of the skill resource table and gives each one the same checks in
            // turn.
            foreach (SkillResConfig row in Game.Scene.GetComponent<ConfigComponent>().GetAll(typeof(SkillResConfig)).Cast<SkillResConfig>())
            {
                var entity = Game.Scene.GetComponent<SkillSelectComponent>().CreateSkillConfigEntity(row.Id);
                Assert.True(HeroEntitySystem.AddSkill(Hero, entity));
                // The component is found by the key GetSkillComponentType derives from the entity,
                // the same lookup the panel test uses.
                var skill = skills[HeroEntitySystem.GetSkillComponentType(entity)];
                var seen = new List<(int, int, int)>();
                // Records each exp-bar update as (level, exp, max).
                skill.EnableSkillExpBar((level, exp, max) => seen.Add((level, exp, max)));
                // One exp at level 1 must produce exactly one update, with exp 1 of 5.
                entity.AddExperience();
                Assert.Equal(new[] { (1, 1, 5) }, seen); // the bottom tab's exp bar follows
                string low = skill.GetSkillDesc();
                // Raises the skill through every level up to LevelCount. At each level the
                // description must contain no '{', so no placeholder is left unfilled.
                for (int level = 2; level <= entity.LevelCount; level++)
                {
                    entity.SetLevel(level);
                    Assert.DoesNotContain("{", skill.GetSkillDesc());
                }
                // The top-level description must differ from the level-1 one.
                Assert.NotEqual(low, skill.GetSkillDesc());
                // The skill is removed before the next row. The Empty check proves the removal
                // leaves no component, so each row starts with an empty dictionary.
                HeroEntitySystem.RemoveSkill(Hero, entity);
                Assert.Empty(skills);
            }
        }

        // On hit: what the hero's hit does to the monsters (20 s into the first wave the four skeletons, HP 30, stand at
        // seat 0; at 16.1 s they stand one a seat). A rate of 0 never fires, 100 always.
        [Theory]
        [InlineData(1014, 20f)] // HitNMonster
        [InlineData(1013, 16.1f)] // HitNBlockMonster
        [InlineData(1009, 20f)] // HitAddPercentDamage
        [InlineData(1012, 20f)] // HitDizzy
        [InlineData(1027, 20f)] // SubDefenceBuff
        [InlineData(1026, 20f)] // SubAttackSpeedBuff
        [InlineData(1021, 20f)] // LowHPAddDamage
        [InlineData(1011, 20f)] // HitCountHitAgain
        public void OnHit_TheRuleActsOnTheMonsters(int id, float seconds)
        {
            // The time differs per case, so the skeletons stand either all at seat 0 or one per
            // seat.
            using var p = Begin(seconds);
            var front = Seat(0);
            var m = front[0];
            switch (id)
            {
                case 1014:
                    // With rate 0 the hit leaves all four at 30. With rate 100 exactly two drop
                    // from 30 to 5. The HPs are sorted because the test does not fix which two are
                    // struck.
                    var n = Learn<HitNMonsterConfigEntity>(id);
                    n.para.Rate = 0;
                    Hit(m);
                    Assert.All(front, x => Assert.Equal(30, HP(x)));
                    n.para.Rate = 100;
                    Hit(m);
                    Assert.Equal(new[] { 5, 5, 30, 30 }, front.Select(HP).OrderBy(h => h));
                    break;
                case 1013:
                    var b = Learn<HitNBlockMonsterConfigEntity>(id);
                    // Single() also checks that each of seats 0 to 3 holds exactly one monster at
                    // this time.
                    var seats = Enumerable.Range(0, 4).Select(s => Seat(s).Single()).ToList();
                    b.para.Rate = 0;
                    Hit(m);
                    Assert.All(seats, x => Assert.Equal(30, HP(x)));
                    b.para.Rate = 100;
                    Hit(m);
                    // Not sorted: the two nearest seats, 0 and 1, take 25 each, and seats 2 and 3
                    // stay at 30.
                    Assert.Equal(new[] { 5, 5, 30, 30 }, seats.Select(HP));
                    break;
                case 1009:
                    Learn<HitAddPercentDamageConfigEntity>(id);
                    Hit(m);
                    Assert.Equal(25, HP(m)); // 15% of 30 is under the 5 minimum
                    Hit(m);
                    Assert.Equal(25, HP(m)); // cooling down 3 s
                    // Waiting 3 s passes the cooldown, so the next hit takes another 5: from 25 to
                    // 20.
                    p.Run("wait 3");
                    Hit(m);
                    Assert.Equal(20, HP(m));
                    break;
                case 1012:
                    var d = Learn<HitDizzyConfigEntity>(id);
                    d.para.Rate = 0;
                    Hit(m);
                    // HitDizzyLayer counts stun layers. It is 1 after a sure hit and back to 0
                    // after 2 s.
                    Assert.Equal(0, m.numericCom[NumericType.HitDizzyLayer]);
                    d.para.Rate = 100;
                    Hit(m);
                    Assert.Equal(1, m.numericCom[NumericType.HitDizzyLayer]);
                    p.Run("wait 2");
                    Assert.Equal(0, m.numericCom[NumericType.HitDizzyLayer]);
                    break;
                case 1027:
                    var s = Learn<SubDefenceBuffConfigEntity>(id);
                    // A base defence of 10 makes the cut visible. Defence reads 10, drops to 8 for
                    // 3 s, then returns to 10.
                    m.numericCom.Set(NumericType.DefenceBase, 10);
                    s.para.Rate = 0;
                    Hit(m);
                    Assert.Equal(10, m.numericCom[NumericType.Defence]);
                    s.para.Rate = 100;
                    Hit(m);
                    Assert.Equal(8, m.numericCom[NumericType.Defence]);
                    p.Run("wait 3");
                    Assert.Equal(10, m.numericCom[NumericType.Defence]);
                    break;
                case 1026:
                    var a = Learn<SubAttackSpeedBuffConfigEntity>(id);
                    a.para.Rate = 0;
                    Hit(m);
                    // The attack speed ratio goes from 100 to 70 for 2.5 s.
                    Assert.Equal(100, m.numericCom[NumericType.AttackSpeedRatio]);
                    a.para.Rate = 100;
                    Hit(m);
                    Assert.Equal(70, m.numericCom[NumericType.AttackSpeedRatio]);
                    p.Run("wait 2.5");
                    Assert.Equal(100, m.numericCom[NumericType.AttackSpeedRatio]);
                    // a buff whose target is gone (an area reset disposes its monsters) still ends, and the skill fires again
                    Hit(front[1]);
                    // The target is disposed while its buff is still running. After the buff's
                    // time passes, a hit on another monster must apply the 70 again.
                    front[1].Dispose();
                    p.Run("wait 2.5");
                    Hit(front[2]);
                    Assert.Equal(70, front[2].numericCom[NumericType.AttackSpeedRatio]);
                    break;
                case 1021:
                    Learn<LowHPAddDamageConfigEntity>(id);
                    Assert.Equal(100, Atk.RecalculateDamage(100, m));
                    m.numericCom.Set(NumericType.HPBase, 13); // under 45%
                    // At low HP the 100 damage becomes 135, that is 35% more.
                    Assert.Equal(135, Atk.RecalculateDamage(100, m));
                    break;
                case 1011:
                    Learn<HitCountHitAgainConfigEntity>(id);
                    // Two rounds show the count starts over after each fifth hit. Each round first
                    // puts the attack timer at 1 s, so a change to 0.1 can only come from the
                    // skill.
                    for (int round = 0; round < 2; round++)
                    {
                        Atk.leftSecond = 1;
                        for (int i = 0; i < 4; i++)
                        {
                            Hit(m);
                        }
                        Assert.Equal(1, Atk.leftSecond);
                        Hit(m); // the 5th hit: the next comes at once
                        Assert.Equal(0.1f, Atk.leftSecond);
                    }
                    break;
            }
        }

        // On hit, a timed buff on the hero: the number it changes, back after its duration (then the cooldown).
        [Theory]
        [InlineData(1001, NumericType.CriticalHitPercent, 30, 4f, 10f)] // AddCriticalPercentBuff
        [InlineData(1007, NumericType.Damage, 8, 3f, 8f)] // HitAddFixedDamageBuff
        [InlineData(1024, NumericType.DamagePct, 40, 3.5f, 0f)] // RandomAddDamageBuff
        [InlineData(1005, NumericType.AttackSpeed, 450, 3f, 0f)] // HitAddAttackSpeedBuff: 150 a hit, 3 at most
        public void OnHit_TimedBuff_ChangesTheHerosNumber_UntilItsDurationEnds(int id, NumericType type, int add, float duration, float cd)
        {
            using var p = Begin();
            var entity = Learn<BaseSkillConfigEntity>(id);
            // This skill fires by chance. Rate 0 first shows DamagePct staying at 0, then rate 100
            // makes every later hit fire.
            if (entity is RandomAddDamageBuffConfigEntity random)
            {
                random.para.Rate = 0;
                Hit();
                Assert.Equal(0, Num[type]);
                random.para.Rate = 100;
            }
            int before = Num[type];
            // Four hits: a stacking buff reaches its most (1005: 3 × 150 = 450), and the others
            // must not add more than once.
            for (int i = 0; i < 4; i++)
            {
                Hit();
            }
            Assert.Equal(before + add, Num[type]);
            // Just before the duration ends the number is still raised. For 1001, 3.9 s then 0.2 s
            // more bring it back to before.
            p.Run(FormattableString.Invariant($"wait {duration - 0.1f}"));
            Assert.Equal(before + add, Num[type]);
            p.Run("wait 0.2");
            Assert.Equal(before, Num[type]);
            // A hit right after the buff ends must not fire, because the skill is cooling down.
            // After cd more seconds, a hit applies the buff again.
            if (cd > 0)
            {
                Hit();
                Assert.Equal(before, Num[type]);
                p.Run(FormattableString.Invariant($"wait {cd}"));
                Hit();
                Assert.Equal(before + add, Num[type]);
            }
        }

        [Fact]
        public void OnHit_RandomPropertyBuffs_AtMostTwo_HealInTime_Invincible()
        {
            using var p = Begin();
            var random = Learn<HitAddPropertyRandomBuffConfigEntity>(1010);
            var list = Hero.GetComponent<HitAddPropertyRandomBuffComponent>().buffList;
            NumericType[] types = { NumericType.Damage, NumericType.AttackSpeed, NumericType.CriticalHitPercent, NumericType.CriticalHitDamage };
            int[] before = types.Select(t => Num[t]).ToArray();
            // Three sure hits, yet the list holds two buffs, so at most two run at once.
            random.para.Rate = 100;
            Hit();
            Hit();
            Hit();
            Assert.Equal(2, list.Count);
            // What each kind of buff adds: damage 5, attack speed 100, critical percent 5,
            // critical damage 20.
            int[] adds = { 5, 100, 5, 20 };
            int[] expected = (int[])before.Clone();
            foreach (var buff in list)
            {
                // Maps each buff to its index in types. Any buff that is not one of the first
                // three classes is counted as critical damage.
                int k = buff is RandomFixedDamageBuffEntity ? 0 : buff is RandomAttackSpeedBuffEntity ? 1 : buff is RandomCriticalPercentBuffEntity ? 2 : 3;
                expected[k] += adds[k];
            }
            Assert.Equal(expected, types.Select(t => Num[t]));
            // After 4.1 s every random buff has ended and all four numbers are back.
            p.Run("wait 4.1");
            Assert.Empty(list);
            Assert.Equal(before, types.Select(t => Num[t]));
            Hit();
            HeroEntitySystem.RemoveSkill(Hero, random); // a buff still running ends with its skill
            Assert.Equal(before, types.Select(t => Num[t]));

            var heal = Learn<HitAddHPInTimeBuffConfigEntity>(1008);
            heal.para.Rate = 100;
            // Base HP 300. One second after the hit the heal has added 6, and after it ends the
            // total is 300 + 6 × 4 = 324.
            Num.Set(NumericType.HPBase, 300);
            Hit();
            p.Run("wait 1.1");
            Assert.Equal(306, HP(Hero));
            p.Run("wait 5");
            Assert.Equal(324, HP(Hero)); // 6 a second for 4 s
            HeroEntitySystem.RemoveSkill(Hero, heal);

            Learn<HitWudiBuffConfigEntity>(1015);
            Hit();
            // During the invincibility, 100 damage leaves HP at 324. After 2.1 s it has ended, and
            // 107 less 7 defence takes 100.
            Hero.TakeDamage(100);
            Assert.Equal(324, HP(Hero));
            p.Run("wait 2.1");
            Hero.TakeDamage(107);
            Assert.Equal(224, HP(Hero)); // defence 7
            Hit();
            // A hit right after the invincibility ends must not start it again.
            Assert.False(Hero.isWudi); // cooling down
        }

        [Fact]
        public void OnKill_GoldWoodHPAndMaxHP()
        {
            // Twenty seconds in, the four skeletons stand at seat 0, and each is killed outright
            // with 1000 damage.
            using var p = Begin(20f);
            Learn<KillPrizeGoldConfigEntity>(1017);
            Learn<KillPrizeWoodConfigEntity>(1020);
            Learn<KillPrizeHPConfigEntity>(1018); // every 4 kills +25 HP
            Learn<KillPrizeMaxHPConfigEntity>(1019, 4); // every 3 kills +20..40 max HP
            var battle = p.Battle;
            int maxHP = Num[NumericType.MaxHP];
            Num.Set(NumericType.HPBase, 300);
            var front = Seat(0);
            for (int i = 0; i < 4; i++)
            {
                int gold = battle.currentGold, wood = battle.currentWood;
                front[i].TakeDamage(1000);
                // Each kill gives 5 gold of its own, so the skill adds 1 to 3 on top. The wood
                // skill adds 1 or 2.
                Assert.InRange(battle.currentGold - gold, 5 + 1, 5 + 3);
                Assert.InRange(battle.currentWood - wood, 1, 2);
                // The rise in max HP is subtracted from HP. The first three kills leave 300, and
                // the fourth brings the every-4-kills heal of 25.
                Assert.Equal(i < 3 ? 300 : 325, HP(Hero) - (Num[NumericType.MaxHP] - maxHP)); // a max HP rise lifts HP too
                // The third kill is the first to raise max HP, by 20 to 40. The two kills before
                // it leave max HP unchanged.
                if (i == 2)
                {
                    Assert.InRange(Num[NumericType.MaxHP] - maxHP, 20, 40);
                }
                else if (i < 2)
                {
                    Assert.Equal(maxHP, Num[NumericType.MaxHP]);
                }
            }
        }

        [Fact]
        public void Shield_AbsorbsUntilSpent_ThenCoolsDown_AtItsEndBombsTheFrontSeat()
        {
            using var p = Begin(20f);
            var front = Seat(0);
            front.ForEach(m => m.numericCom.Set(NumericType.HitDizzyLayerBase, 1)); // they stop hitting the hero
            Learn<BombShieldBuffConfigEntity>(1002);
            var com = Hero.GetComponent<BombShieldBuffComponent>();
            // With the skeletons stunned, only the test's TakeDamage calls change the hero's HP.
            int hp = HP(Hero);
            Hit(front[0]);
            // The hit started a 45-point shield, and the first 30 damage is absorbed whole.
            Hero.TakeDamage(30);
            Assert.Equal(hp, HP(Hero));
            Hero.TakeDamage(30); // 15 over the 45 shield
            // The 15 that passes the shield still goes through the defence calculation. The spent
            // shield leaves no buff.
            Assert.Equal(hp - DamageCalculateHelper.CalculateDamage(15, Num[NumericType.Defence]), HP(Hero));
            Assert.Null(com.buff);
            Hit(front[0]);
            Assert.Null(com.buff); // cooling down 10 s
            // After the 10 s cooldown, a hit raises a new shield.
            p.Run("wait 10");
            Hit(front[0]);
            Assert.NotNull(com.buff);
            int gold = p.Battle.currentGold;
            // When this shield ends 3 s later, it bombs seat 0 for 30, killing all four skeletons
            // for 5 gold each.
            p.Run("wait 3.1");
            Assert.Null(com.buff);
            Assert.Equal(gold + 4 * 5, p.Battle.currentGold); // 30 damage killed each 30 HP skeleton
        }

        // Low HP and HP: heals when in danger, heals when unhurt, HP to damage, a heal every N hits, critical build-up.
        [Fact]
        public void LowHP_AndHPRules()
        {
            using var p = Begin();
            Learn<InDangerAddHPBuffConfigEntity>(1016); // under 45%: 15 a second for 4 s, cooldown 15 s
            var danger = Hero.GetComponent<InDangerAddHPBuffComponent>();
            Num.Set(NumericType.HPBase, 250);
            // 107 less 7 defence takes 100, which puts HP in danger and starts the heal: 15 a
            // second for 4 s takes 150 to 210.
            Hero.TakeDamage(107);
            Assert.Equal(150, HP(Hero));
            p.Run("wait 4.1");
            Assert.Equal(210, HP(Hero));
            Assert.True(danger.isCD);
            // The next 100 damage brings HP to 110, and 2 s later there is no heal, because the
            // skill is cooling down.
            Hero.TakeDamage(107);
            p.Run("wait 2");
            Assert.Equal(110, HP(Hero));
            HeroEntitySystem.RemoveSkill(Hero, danger.paraEntity);

            Learn<NoDamageAddHPConfigEntity>(1023); // 5 s unhurt: 10 a second
            // 110 less 100 leaves 10. At 4.9 s unhurt nothing has been healed. Just past 5 s the
            // first 10 comes, and another 10 each second after.
            Hero.TakeDamage(107);
            p.Run("wait 4.9");
            Assert.Equal(10, HP(Hero));
            p.Run("wait 0.2");
            Assert.Equal(20, HP(Hero));
            p.Run("wait 1");
            Assert.Equal(30, HP(Hero));
            HeroEntitySystem.RemoveSkill(Hero, Hero.GetComponent<NoDamageAddHPComponent>().paraEntity);

            Learn<HitAddCountHPConfigEntity>(1006); // every 5 hits +10 HP
            for (int i = 0; i < 4; i++)
            {
                Hit();
            }
            // Four hits heal nothing, and the fifth adds 10.
            Assert.Equal(30, HP(Hero));
            Hit();
            Assert.Equal(40, HP(Hero));

            int damage = Num[NumericType.Damage];
            Learn<HPChangeToDamageConfigEntity>(1004); // 2% of HP to damage, each second
            // At 600 HP, 2% adds 12 after a tick. At 300 HP the bonus is 6, not 18, so it replaces
            // the earlier amount rather than adding to it.
            Num.Set(NumericType.HPBase, 600);
            p.Run("wait 1.1");
            Assert.Equal(damage + 12, Num[NumericType.Damage]);
            Num.Set(NumericType.HPBase, 300);
            p.Run("wait 1.1");
            Assert.Equal(damage + 6, Num[NumericType.Damage]);
            HeroEntitySystem.RemoveSkill(Hero, Hero.GetComponent<HPChangeToDamageComponent>().paraEntity);
            // Level 2 gives 4% of 300, which is 12. The removed level-1 skill's 6 is not kept.
            Learn<HPChangeToDamageConfigEntity>(1004, 2); // a replaced skill takes its part away: 4% alone
            p.Run("wait 1.1");
            Assert.Equal(damage + 12, Num[NumericType.Damage]);

            int percent = Num[NumericType.CriticalHitPercent], critical = Num[NumericType.CriticalHitDamage];
            Learn<CheckCriticalPercentConfigEntity>(1003); // each plain hit +5% and +10, a critical clears
            // Two plain hits add 2 × 5 to critical percent and 2 × 10 to critical damage.
            Atk.CriticalAttackAction(false);
            Atk.CriticalAttackAction(false);
            Assert.Equal((percent + 10, critical + 20), (Num[NumericType.CriticalHitPercent], Num[NumericType.CriticalHitDamage]));
            Atk.CriticalAttackAction(true);
            Assert.Equal((percent, critical), (Num[NumericType.CriticalHitPercent], Num[NumericType.CriticalHitDamage]));
            // A plain hit raises both again. Removing the skill must then take that raise away.
            Atk.CriticalAttackAction(false);
            HeroEntitySystem.RemoveSkill(Hero, Hero.GetComponent<CheckCriticalPercentComponent>().paraEntity);
            Assert.Equal((percent, critical), (Num[NumericType.CriticalHitPercent], Num[NumericType.CriticalHitDamage]));
        }

        [Fact]
        public void ManyEnemiesAtTheFront_AddDamage_UpToItsMost()
        {
            using var p = Begin(20f);
            int damage = Num[NumericType.Damage];
            var first = Learn<MultEnermyAddDamageStateConfigEntity>(1022); // 2 or more: 6 each, 24 at most
            // The 0.4 s waits let the skill count the front monsters again: four at 6 each gives
            // its most, 24.
            p.Run("wait 0.4");
            Assert.Equal(damage + 24, Num[NumericType.Damage]);
            HeroEntitySystem.RemoveSkill(Hero, first); // a removed skill takes its part away
            Assert.Equal(damage, Num[NumericType.Damage]);
            Learn<MultEnermyAddDamageStateConfigEntity>(1022);
            p.Run("wait 0.4");
            Assert.Equal(damage + 24, Num[NumericType.Damage]);
            var front = Seat(0);
            // With three left the bonus is 18. With one left, under the needed 2, it is 0.
            front[0].TakeDamage(1000);
            p.Run("wait 0.4");
            Assert.Equal(damage + 18, Num[NumericType.Damage]);
            front[1].TakeDamage(1000);
            front[2].TakeDamage(1000);
            p.Run("wait 0.4");
            Assert.Equal(damage, Num[NumericType.Damage]);
        }

        [Fact]
        public void Reborn_OnDeath_BackWithHalfHP_LessDamageTaken_ThenCoolsDown()
        {
            using var p = Begin();
            var none = Learn<RebornBuffConfigEntity>(1025);
            // With the reduced-damage time set to 0, death and a 4.1 s wait must still bring the
            // hero back.
            none.para.SubDamageDuration = 0; // no time of less damage: the reborn still comes, also when it falls between two steps
            p.Run("wait 0.2");
            Hero.TakeDamage(10000);
            p.Run("wait 4.1");
            Assert.False(Hero.isDead);
            HeroEntitySystem.RemoveSkill(Hero, none);

            Learn<RebornBuffConfigEntity>(1025); // 4 s, 50% HP, then 25% less damage for 4 s; cooldown 35 s
            Hero.TakeDamage(10000);
            Assert.True(Hero.isDead);
            Assert.True(p.Panel.DeadCom.Visible);
            // While the skill's reborn is pending, the hero has no plain reborn component.
            Assert.Null(Hero.GetComponent<HeroRebornComponent>());
            p.Run("wait 4.1");
            Assert.False(Hero.isDead);
            Assert.False(p.Panel.DeadCom.Visible);
            int hp = HP(Hero);
            Assert.Equal(Num[NumericType.MaxHP] - 600 / 2, hp); // half the hero's own 600, the equipment's on top
            Hero.TakeDamage(107);
            // During the 4 s after rebirth, 107 × 75 / 100 is 80 in integer maths, and that goes
            // through defence.
            Assert.Equal(hp - DamageCalculateHelper.CalculateDamage(107 * 75 / 100, Num[NumericType.Defence]), HP(Hero));
            // After 4 s the cut is over: 107 less 7 defence takes 100.
            p.Run("wait 4");
            hp = HP(Hero);
            Hero.TakeDamage(107);
            Assert.Equal(hp - 100, HP(Hero));
            // A death while the skill is cooling down falls back to the plain reborn component.
            Hero.TakeDamage(10000);
            Assert.NotNull(Hero.GetComponent<HeroRebornComponent>()); // cooling down: the plain reborn timer
        }
    }
}
