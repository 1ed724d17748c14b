/*
 * Runs timed challenge fights against one monster at a time from the main panel's challenge list,
 * and tracks a cooldown for each challenge. Awake wires ten list buttons to challenge ids 1001 to
 * 1010. Clicking one calls EnterChallengeTime, which spawns the monster, fills its HUD and starts
 * a one-second looping tween that counts leftTime down, while clicks on the challenge area go to
 * ClickAttack. A fight ends through the monster's DeadEvent, which rolls drops and opens the skill
 * panel, or when the timer reaches zero; both paths start a cooldown and then call
 * CancelChallenge. Cooldown remainders live in ChallengeCDLeftDict, which GetChallengeTimeData
 * serializes and StartChallengeTimeByData restores, and ClearCache resets all of it.
 */
using System.IO;
using System.Collections.Generic;
using FairyGUI;
using ETHotfix.HotFixPack;
using ETModel;
using DG.Tweening;
namespace ETHotfix
{
    /// <summary>
    /// Forwards the framework's awake call to ChallengeTimeComponent.Awake, which builds the
    /// buttons and click handlers.
    /// </summary>
    [ObjectSystem]
    public class ChallengeTimeComponentAwakeSystem : AwakeSystem<ChallengeTimeComponent>
    {
        public override void Awake(ChallengeTimeComponent self)
        {
            self.Awake();
        }
    }
    /// <summary>
    /// 挑战
    /// </summary>
    public class ChallengeTimeComponent : Component
    {
        public int currentChallengePoint;
        /// <summary>
        /// All ChallengeMonsterConfig entries, fetched once in Awake.
        /// </summary>
        public IConfig[] configArr;
        
        public FUIChallengeCom challengeCom;
        public FUIMainPanel mainPanel;
        public BattleComponent battleCom;
        public HomeAreaComponent homeCom;
        /// <summary>
        /// Monster of the fight in progress, or null when no challenge is running; CancelChallenge
        /// disposes and clears it.
        /// </summary>
        public ChallengeMonsterEntity challengeMonster;
        /// <summary>
        /// Looping tween that ticks once per second during a fight; CancelChallenge kills it and
        /// sets it to null.
        /// </summary>
        public Tweener timer;
        /// <summary>
        /// Seconds remaining in the current fight, starting from the config Duration.
        /// </summary>
        public int leftTime;
        /// <summary>
        /// Buttons keyed by challenge id (1001 upward), not by list position.
        /// </summary>
        public Dictionary<int, FUIChallengeBtn> ChallengeBtnDict;
        /// <summary>
        /// Remaining cooldown seconds per challenge id; an id is present only while it is cooling
        /// down, and that presence is what makes EnterChallengeTime refuse it.
        /// </summary>
        public Dictionary<int, float> ChallengeCDLeftDict;
        /// <summary>
        /// Cooldown tweens per id, kept so ClearCache can kill them.
        /// </summary>
        public Dictionary<int, Tweener> ChallengeCDTweenerDict;
       
        public void Awake()
        {
            configArr = Game.Scene.GetComponent<ConfigComponent>().GetAll(typeof(ChallengeMonsterConfig));
            mainPanel = Game.Scene.GetComponent<MainPanelComponent>().mainPanel;
            challengeCom = mainPanel.ChallengeCom;
            battleCom = Game.Scene.GetComponent<BattleComponent>();
            homeCom = battleCom.HomeArea;
            // Cancel only switches the tip controller back to index 0, which closes the list.
            mainPanel.ChallengeList.CancelBtn.self.onClick.Set(() =>
            {
                mainPanel.ChallengeTipCtrl.selectedIndex = 0;
            });
            challengeCom.ClickArea.self.onClick.Set(ClickAttack);

            ChallengeBtnDict = new Dictionary<int, FUIChallengeBtn>();
            ChallengeCDLeftDict = new Dictionary<int, float>();
            ChallengeCDTweenerDict = new Dictionary<int, Tweener>();
            // Children "C1" to "C10" map to ids 1001 to 1010; for example, i = 3 gives child "C4"
            // and id 1004, and the button title comes from that id's config.
            for (int i = 0; i < 10; i++)
            {
                FUIChallengeBtn challengeBtn = FUIChallengeBtn.Create(mainPanel.ChallengeList.self.GetChild("C"+(i+1)));
                // Declared inside the loop so each click lambda captures its own id rather than
                // the last one.
                int challengeId = 1001 + i;
                ChallengeBtnDict.Add(challengeId, challengeBtn);
                ChallengeMonsterConfig config = (ChallengeMonsterConfig)Game.Scene.GetComponent<ConfigComponent>()
                    .Get(typeof(ChallengeMonsterConfig), challengeId);
                challengeBtn.self.title = config.MonsterName;
                challengeBtn.self.onClick.Set(() => { EnterChallengeTime(challengeId); });
            }
        }
        public void EnterChallengeTime(int id)
        {
            if (ChallengeCDLeftDict.ContainsKey(id))
            {
                Log.Debug("还在冷却无法挑战");
                return;
            }
            challengeMonster = ComponentFactory.Create<ChallengeMonsterEntity,int>(id);
            // Keeps the HP bar in step with the monster's numeric changes by writing the new value
            // straight into the bar.
            challengeMonster.ListenNumericAction((int old, int cur) =>
            {
                challengeCom.ChallengeMonster.Blood.self.value = cur;
            });
            // Death routes to DeadEvent with this id, which starts the cooldown and hands out
            // rewards.
            challengeMonster.DeadEvent = () => { DeadEvent(id); };
            challengeCom.ChallengeMonster.LevelText.text = "Lv." + challengeMonster.config.Level;
            challengeCom.ChallengeMonster.PropertyTip.text = "攻 " + challengeMonster.config.Damage + " 甲 " + challengeMonster.config.Defence;
            challengeCom.ChallengeMonster.MonsterNameText.text = challengeMonster.config.MonsterName;
            challengeCom.ChallengeMonster.Blood.self.value = challengeMonster.config.HP;
            challengeCom.ChallengeMonster.Blood.self.max = challengeMonster.config.HP;
            challengeCom.Visible = true;
            mainPanel.ChallengeTipCtrl.selectedIndex = 0;
            challengeCom.Timer.self.max = challengeMonster.config.Duration;
            challengeCom.Timer.self.value = challengeMonster.config.Duration;
            // start and maxValue are dummy endpoints: the tween only runs 0 to 1 over one second
            // and repeats Duration times, and only its OnStepComplete matters. With Duration 30
            // there are 30 one-second loops, each lowering leftTime by one.
            int start = 0;
            int maxValue = 1;
            leftTime = challengeMonster.config.Duration;
            // SetAutoKill(false) keeps the tween alive after its last loop so CancelChallenge can
            // still Kill it; the Fixed update type ties the ticks to the fixed timestep.
            timer = DOTween.To(() => start, x => start = x, maxValue, 1).SetLoops(challengeMonster.config.Duration).SetAutoKill(false)
                .SetEase(Ease.Linear).SetUpdate(UpdateType.Fixed).OnStepComplete(() =>
                {
                    leftTime--;
                    challengeCom.Timer.self.value = leftTime;
                    // Running out of time ends the fight without rewards; the cooldown starts with
                    // the full config CD before the fight is torn down.
                    if (leftTime <= 0)
                    {
                        StartCD(id, challengeMonster.config.CD, challengeMonster.config.CD);
                        CancelChallenge();
                    }
                });
        }
        /// <summary>
        /// Each click is one hero hit on the challenge monster; it is ignored while either side is
        /// missing, disposed or dead.
        /// </summary>
        public void ClickAttack()
        {
            if (battleCom.hero == null || battleCom.hero.IsEmptyOrDisposed() || battleCom.hero.isDead)
            {
                return;
            }
            if(challengeMonster==null||challengeMonster.IsEmptyOrDisposed() || challengeMonster.isDead)
            {
                return;
            }
            HeroAttackComponent heroAttackComponent = battleCom.hero.GetComponent<HeroAttackComponent>();
            int damage = heroAttackComponent.CalculateDamage(out bool isCritical);
            // This optional hook lets other hero logic rewrite the damage against this particular
            // target.
            if (heroAttackComponent.RecalculateDamage != null)
            {
                damage = heroAttackComponent.RecalculateDamage(damage, challengeMonster);
            }

            // TakeDamage returns whether the monster survived; the attack hooks fire on every
            // valid click, whatever the outcome.
            bool survive = challengeMonster.TakeDamage(damage, isCritical);
            heroAttackComponent.AttackAction?.Invoke();
            heroAttackComponent.CriticalAttackAction?.Invoke(isCritical);
            // The hero takes the monster's config Damage only on the click where TakeDamage
            // returned false.
            if (!survive)
            {
                battleCom.hero.TakeDamage(challengeMonster.config.Damage);
            }
        }
        /// <summary>
        /// This is the win path, and it must run before CancelChallenge because it reads
        /// challengeMonster.config. It makes DropCount rolls and counts each one as a success when
        /// the random number is below DropRate. For example, DropRate 50 and DropCount 3 give
        /// between 0 and 3 successes. The count and the monster level go to the skill panel.
        /// </summary>
        public void DeadEvent(int id)
        {
            StartCD(id, challengeMonster.config.CD, challengeMonster.config.CD);
            int DropRateValue = challengeMonster.config.DropRate;
            int DropCount = challengeMonster.config.DropCount;
            int DropCounter = 0;
            for (int i = 0; i < DropCount; i++)
            {
                if (RandomHelper.RandomNumber(0, 100) < DropRateValue)
                {
                    DropCounter++;
                }
            }
            Game.Scene.GetComponent<SkillSelectComponent>().ShowSkillPanel(DropCounter,challengeMonster.config.Level);
            CancelChallenge();
        }
        /// <summary>
        /// leftTime is the remaining seconds: the full CD for a new cooldown, or the saved
        /// remainder when restoring. maxCD is the full length, and the fill is computed against it.
        /// For example, with maxCD 60 and leftTime 15, the first update sets the fill to 1 - 15/60
        /// = 0.75, and it rises to 1. The id must not already be cooling down, because
        /// Dictionary.Add throws on a duplicate key.
        /// </summary>
        public void StartCD(int id,float leftTime,int maxCD)
        {
            float challengeCD = leftTime;
            ChallengeBtnDict[id].title.grayed = true;
            ChallengeBtnDict[id].bg.fillAmount = 0;
            ChallengeCDLeftDict.Add(id,challengeCD);
            // Lowers the local challengeCD linearly to 0 over leftTime seconds, and OnUpdate
            // mirrors the live value into ChallengeCDLeftDict so a save sees it.
            Tweener tweener = DOTween.To(() => challengeCD, x => challengeCD = x, 0, leftTime).SetEase(Ease.Linear).SetUpdate(UpdateType.Fixed)
                .OnUpdate(() =>
                {
                    ChallengeCDLeftDict[id] = challengeCD;
                    ChallengeBtnDict[id].bg.fillAmount = 1 - challengeCD / maxCD;
                }).OnComplete(() =>
                {
                    ChallengeBtnDict[id].bg.fillAmount = 1;
                    ChallengeBtnDict[id].title.grayed = false;
                    ChallengeCDLeftDict.Remove(id);
                    ChallengeCDTweenerDict.Remove(id);
                });
            ChallengeCDTweenerDict.Add(id, tweener);
        }
        /// <summary>
        /// Serializes the active cooldowns as an array of {ChallengeId, ChallengeLeftTime}, with
        /// the time stored as whole hundredths of a second; 12.345 s becomes 1234. With no
        /// cooldowns running, the result is an empty array.
        /// </summary>
        public string GetChallengeTimeData()
        {
            LitJson.JsonData[] dataArr = new LitJson.JsonData[ChallengeCDLeftDict.Count]; ;
            int i = 0;
            foreach (var item in ChallengeCDLeftDict)
            {
                LitJson.JsonData challengeData = new LitJson.JsonData();
                challengeData["ChallengeId"] = item.Key;
                challengeData["ChallengeLeftTime"] = (int)(item.Value*100);
                dataArr[i] = challengeData;
                i++;
            }
            return JsonHelper.ToJson(dataArr);
        }
        /// <summary>
        /// Reverses GetChallengeTimeData by parsing each value through its string form and dividing
        /// by 100, so 1234 becomes 12.34 s. Each cooldown then restarts from its remainder, with
        /// the config CD as its full length. Ids that are already cooling make StartCD throw, so
        /// this expects the cooldown state to be empty, as ClearCache leaves it.
        /// </summary>
        public void StartChallengeTimeByData(LitJson.JsonData[] dataArr)
        {
            ConfigComponent configComponent = Game.Scene.GetComponent<ConfigComponent>();
            for (int i = 0; i < dataArr.Length; i++)
            {
                int challengeId = int.Parse(dataArr[i]["ChallengeId"] + "");
                float challengeLeftTime = int.Parse(dataArr[i]["ChallengeLeftTime"] + "")/100f;
                ChallengeMonsterConfig config = (ChallengeMonsterConfig)configComponent.Get(typeof(ChallengeMonsterConfig), challengeId);
                StartCD(challengeId,challengeLeftTime, config.CD);
            }
        }
        /// <summary>
        /// Ends any running fight and works even when none is running, thanks to the
        /// null-conditional calls; cooldowns are left untouched.
        /// </summary>
        public void CancelChallenge()
        {
            challengeMonster?.Dispose();
            challengeMonster = null;
            challengeCom.Visible = false;
            mainPanel.ChallengeTipCtrl.selectedIndex = 0;
            timer?.Kill();
            timer = null;
        }
        /// <summary>
        /// DOTween's Kill does not run OnComplete by default, so the dictionaries are cleared here
        /// and the buttons are restored by hand.
        /// </summary>
        public void ClearCache()
        {
            ChallengeCDLeftDict.Clear();
            foreach (var item in ChallengeCDTweenerDict)
            {
               item.Value?.Kill();
            }
            ChallengeCDTweenerDict.Clear();
            foreach (var item in ChallengeBtnDict)
            {
                item.Value.title.grayed = false;
                item.Value.bg.fillAmount = 1;
            }
            CancelChallenge();
        }
    }
}
