/*
 * Manages the hero's five equipment slots: the equipment config each slot holds, the upgrade
 * target being viewed for each slot, and a material inventory. EquipmentIdArr, which maps each
 * slot to an EquipmentResConfig id, is the central state. RefreshEquipInfo and LookTargetEquip
 * read it to fill the equipment panel, LookOffset cycles through a slot's '|'-separated upgrade
 * targets, and LevelUpEquip spends material and gold to replace the slot's id with the viewed
 * target. Stat bonuses reach the hero only as differences that NumOffsetHandle pushes into its
 * numeric component, so any slot change has to pass its old and new configs through
 * ChangeEquipForProperty. Equipment skill entities are created lazily by GetEquipDesc and cached
 * by skill id in EquipSkillDict.
 */
using System;
using System.Collections.Generic;
using FairyGUI;
using UnityEngine;
using DG.Tweening;

using ETModel;
using ETHotfix.HotFixPack;
namespace ETHotfix
{
    public class EquipmentComponent : Component
    {
        /// <summary>
        /// 每次装备s材料值
        /// key:材料id
        /// </summary>
        public Dictionary<int, int> matCountDic;
        /// <summary>
        /// 0 攻击 1 防御 2 冲锋衣 3 洪荒之力 4 羽绒服
        /// </summary>
        public int currentEquipPos;
        /// <summary>
        /// Id of the upgrade target currently shown; LookTargetEquip sets it, and LevelUpEquip uses
        /// it as the result of the upgrade.
        /// </summary>
        public int currentTargetEquipId;
        public ConfigComponent configCom;
        /// <summary>
        /// Maps each slot to its current equipment config id; ClearCache resets the slots to 1001
        /// through 1005.
        /// </summary>
        public int[] EquipmentIdArr;
        /// <summary>
        /// Skill entities keyed by skill id, created the first time GetEquipDesc describes that
        /// skill and reused afterwards.
        /// </summary>
        public Dictionary<int, BaseSkillConfigEntity> EquipSkillDict;
        public BattleComponent battleCom;
        /// <summary>
        /// For each slot, the index into that equipment's parallel TargetEquipment, Material and
        /// MatCount lists that is currently shown.
        /// </summary>
        public int[] targetEquipIndexArr;
        public FUIEquipmentCom FUIEquipmentPanel;
        /// <summary>
        /// Panel items for slots 0 to 4, in the same order as EquipmentIdArr.
        /// </summary>
        public FUIEquipmentItem[] equips;
        /// <summary>
        /// Allocates every array and dictionary before the final ClearCache call, which fills the
        /// ids and draws the panel from them.
        /// </summary>
        public void Awake()
        {
            currentEquipPos = -1;
            matCountDic = new Dictionary<int, int>();
            EquipSkillDict = new Dictionary<int, BaseSkillConfigEntity>();
            battleCom = Game.Scene.GetComponent<BattleComponent>();
            FUIEquipmentPanel = Game.Scene.GetComponent<BattleComponent>().mainpanelCom.mainPanel.BottomCom.EquipmentCom;
            configCom = Game.Scene.GetComponent<ConfigComponent>();
            EquipmentIdArr = new int[5];
            targetEquipIndexArr = new int[5];
            equips = new FUIEquipmentItem[5];
            equips[0] = FUIEquipmentPanel.Part1;
            equips[1] = FUIEquipmentPanel.Part2;
            equips[2] = FUIEquipmentPanel.Part3;
            equips[3] = FUIEquipmentPanel.Part4;
            equips[4] = FUIEquipmentPanel.Part5;
            FUIEquipmentPanel.LeftBtn.self.onClick.Set(() =>
            {
                LookOffset(-1);
            });
            FUIEquipmentPanel.RightBtn.self.onClick.Set(() =>
            {
                LookOffset(1);
            });
            for (int i = 0; i < equips.Length; i++)
            {
                // Copied so each click handler captures its own slot index.
                int index = i;
                targetEquipIndexArr[index] = 0;
                equips[index].self.onClick.Set(() =>
                {
                    // Clicking the slot already shown does nothing; any other slot becomes current
                    // and the panel is refilled.
                    if (currentEquipPos == index) return;
                    RefreshEquipInfo(index);
                });
            }
            FUIEquipmentPanel.LevelUpBtn.self.onClick.Set(LevelUpEquip);
            ClearCache();
        }
        /// <summary>
        /// 单机 游戏 登录 ->重制游戏状态
        /// </summary>
        public void ClearCache()
        {
            // Zeroes every material, resets the slots to 1000 + slot + 1 (slot 2 becomes 1003),
            // puts every target index back to 0, disposes the cached skill entities and shows slot
            // 0.
            matCountDic.Clear();
            currentEquipPos = 0;
            for (int i = 0; i < EquipmentIdArr.Length; i++)
            {
                int index = i;
                EquipmentIdArr[index] = 1000 + index + 1;
                targetEquipIndexArr[index] = 0;
            }
            // Each material config id gets a zero entry; the dictionary was cleared above because
            // Add throws on an existing key. AddMat, CheckMatCount and CostMat index it directly,
            // so a material id without a config throws.
            IConfig[] matConfigArr = configCom.GetAll(typeof(MaterialResConfig));
            for (int i = 0; i < matConfigArr.Length; i++)
            {
                matCountDic.Add(matConfigArr[i].Id, 0);
            }
            FUIEquipmentPanel.EquipCtrl.selectedIndex = 0;
            foreach (var item in EquipSkillDict)
            {
                item.Value?.Dispose();
            }
            EquipSkillDict.Clear();
            RefreshEquipInfo(0);
        }
        #region Material
        /// <summary>
        /// Refreshes the current slot after adding, so its "have/need" material text updates, then
        /// plays the gain animation.
        /// </summary>
        public void AddMat(int MatId, int count = 1)
        {
            matCountDic[MatId] += count;
            RefreshEquipInfo(currentEquipPos);
            battleCom.ShowGetMatTween(MatId, count);
        }
        public bool CheckMatCount(int MatId, int count)
        {
            return matCountDic[MatId] >= count;
        }
        /// <summary>
        /// Performs no checks itself; LevelUpEquip checks the material and the gold before calling
        /// it.
        /// </summary>
        public void CostMat(int MatId, int MatCount, int Prize)
        {
            matCountDic[MatId] -= MatCount;
            battleCom.CostGold(Prize);
        }
        #endregion
        #region 装备信息 刷新UI
        /// <summary>
        /// Adds the stat bonuses of the current slots to the hero, each measured from zero.
        /// </summary>
        public void InitEquipmentSystem()
        {
            InitEquipForProperty();
        }
        /// <summary>
        /// Restores the slots from a saved id array, keeping the array itself rather than a copy,
        /// and applies their stat bonuses. For each slot whose equipment has a skill, it creates
        /// the skill entity through GetEquipDesc and hands it to the hero. The array should hold
        /// one id per slot.
        /// </summary>
        public void InitEquipmentSystemByIdArr(int[] arr)
        {
            EquipmentIdArr = arr;
            InitEquipForProperty();
            RefreshEquipInfo(currentEquipPos);
            for (int i = 0; i < arr.Length; i++)
            {
                EquipmentResConfig equipConfig = (EquipmentResConfig)configCom.Get(typeof(EquipmentResConfig), arr[i]);
                if (equipConfig.SkillId != 0)
                {
                    GetEquipDesc(equipConfig);//生成装备技能实体
                    HeroEntitySystem.AddEquipSkill(battleCom.hero, EquipSkillDict[equipConfig.SkillId]);
                }
            }
        }
        /// <summary>
        /// Makes the slot current and fills the left side with its description. The arrows show
        /// only when TargetEquipment lists more than one id, for example "1006|1007". Then the
        /// target remembered for that slot is displayed.
        /// </summary>
        public void RefreshEquipInfo(int equipmentPos)
        {
            currentEquipPos = equipmentPos;
            EquipmentResConfig equipConfig
                = (EquipmentResConfig)configCom.Get(typeof(EquipmentResConfig), EquipmentIdArr[equipmentPos]);

            FUIEquipmentPanel.CurDesc.text = GetEquipDesc(equipConfig);
            FUIEquipmentPanel.curEquipName.text = equipConfig.EquimentName;
            bool hasManyTargets = equipConfig.TargetEquipment.Contains("|");
            FUIEquipmentPanel.LeftBtn.Visible = hasManyTargets;
            FUIEquipmentPanel.RightBtn.Visible = hasManyTargets;
            LookTargetEquip(equipConfig, targetEquipIndexArr[equipmentPos]);
        }
        /// <summary>
        /// Moves the viewed target index by offset and wraps it around. With three targets, index 0
        /// and offset -1 give 2, and index 2 and offset +1 give 0; with a single target the index
        /// stays 0.
        /// </summary>
        public void LookOffset(int offset)
        {
            EquipmentResConfig equipConfig
                = (EquipmentResConfig)configCom.Get(typeof(EquipmentResConfig), EquipmentIdArr[currentEquipPos]);
            string[] CanToEquipArr = equipConfig.TargetEquipment.Split('|');

            int curOffset = targetEquipIndexArr[currentEquipPos];
            curOffset += offset;
            if (curOffset < 0)
            {
                curOffset = CanToEquipArr.Length - 1;
            }
            if (curOffset >= CanToEquipArr.Length)
            {
                curOffset = 0;
            }
            targetEquipIndexArr[currentEquipPos] = curOffset;
            LookTargetEquip(equipConfig, targetEquipIndexArr[currentEquipPos]);
        }
        /// <summary>
        /// The literal text "null" in TargetEquipment marks equipment that has no upgrade, so the
        /// right side is blanked and the level-up button hidden. Otherwise one index picks the
        /// target id, material id and count from three parallel '|' lists, which therefore need
        /// equal lengths. For example, TargetEquipment "1006|1007", Material "1|2", MatCount "5|8"
        /// and index 1 mean target 1007 needs 8 of material 2.
        /// </summary>
        public void LookTargetEquip(EquipmentResConfig equipConfig, int targetEquipIndex)
        {
            if (equipConfig.TargetEquipment == "null")
            {
                FUIEquipmentPanel.MaterialText.text = "";
                FUIEquipmentPanel.GoldText.text = "";
                FUIEquipmentPanel.LevelUpDesc.text = "";
                FUIEquipmentPanel.targetEquipName.text = "";
                FUIEquipmentPanel.LevelUpBtn.Visible = false;
                return;
            }
            FUIEquipmentPanel.LevelUpBtn.Visible = true;
            string[] matArr = equipConfig.Material.Split('|');
            string[] matCountArr = equipConfig.MatCount.Split('|');
            string[] targetEquipIdArr = equipConfig.TargetEquipment.Split('|');
            int targetEquipId = int.Parse(targetEquipIdArr[targetEquipIndex]);
            int currentMatId = int.Parse(matArr[targetEquipIndex]);
            int currentMatCount = int.Parse(matCountArr[targetEquipIndex]);
            // Remembered so that LevelUpEquip upgrades to exactly the target on screen.
            currentTargetEquipId = targetEquipId;

            EquipmentResConfig targetEquipConfig
                = (EquipmentResConfig)configCom.Get(typeof(EquipmentResConfig), targetEquipId);
            MaterialResConfig matConfig
                = (MaterialResConfig)configCom.Get(typeof(MaterialResConfig), currentMatId);
            FUIEquipmentPanel.MaterialText.text = $"{matConfig.MatName}  " +
    $"{matCountDic[currentMatId]}/{currentMatCount}";
            FUIEquipmentPanel.GoldText.text = "金币  " + equipConfig.LevelUpPrice;
            // Describing the target also creates its skill entity, which LevelUpEquip later reads
            // from EquipSkillDict.
            FUIEquipmentPanel.LevelUpDesc.text = GetEquipDesc(targetEquipConfig);
            FUIEquipmentPanel.targetEquipName.text = targetEquipConfig.EquimentName;
        }
        /// <summary>
        /// Appends one line per non-zero stat, each starting with a newline, so the result begins
        /// with "\n" and is empty for equipment with no stats and no skill. A skill's entity is
        /// looked up in EquipSkillDict or created and stored there, so calling this has a lasting
        /// side effect. The skill's name and description are then added in purple markup.
        /// </summary>
        public string GetEquipDesc(EquipmentResConfig equipConfig)
        {
            string resultStr = "";
            if (equipConfig.MaxHP != 0)
            {
                resultStr += "\n最大生命值 +" + equipConfig.MaxHP;
            }
            if (equipConfig.Damage != 0)
            {
                resultStr += "\n攻击力 + " + equipConfig.Damage;
            }
            if (equipConfig.Defence != 0)
            {
                resultStr += "\n护甲 + " + equipConfig.Defence;
            }
            if (equipConfig.AttackSpeed != 0)
            {
                resultStr += "\n攻击速度 + " + equipConfig.AttackSpeed;
            }
            if (equipConfig.CriticlePercent != 0)
            {
                resultStr += "\n暴击几率 + " + equipConfig.CriticlePercent + "%";
            }
            if (equipConfig.CriticleDamage != 0)
            {
                resultStr += "\n暴击伤害 + " + equipConfig.CriticleDamage + "%";
            }
            if (equipConfig.SkillId != 0)
            {
                string equipSkilldesc = "";
                if (EquipSkillDict.ContainsKey(equipConfig.SkillId))
                {
                    equipSkilldesc
                        = $"\n[color=#BA55D3]{EquipSkillDict[equipConfig.SkillId].config.DisplayName}:" +
                        $"{EquipSkillDict[equipConfig.SkillId].GetSkillDesc()}[/color]";
                }
                else
                {
                    SkillResConfig skillConfig
                        = (SkillResConfig)Game.Scene.GetComponent<ConfigComponent>()
                        .Get(typeof(SkillResConfig), equipConfig.SkillId);
                    // The entity type is the skill name plus "ConfigEntity" in the ETHotfix
                    // namespace. Type.GetType with a name that has no assembly part only searches
                    // the calling assembly and the core library, so that class must live alongside
                    // this code.
                    Type type = Type.GetType("ETHotfix." + skillConfig.SkillName + "ConfigEntity");
                    BaseSkillConfigEntity equipSkillEntity
                        = (BaseSkillConfigEntity)ComponentFactory.CreateEntity<int>(type, equipConfig.SkillId, true);
                    EquipSkillDict.Add(equipConfig.SkillId, equipSkillEntity);
                    equipSkilldesc
                        = $"\n[color=#BA55D3]{equipSkillEntity.config.DisplayName}:" +
                        $"{equipSkillEntity.GetSkillDesc()}[/color]";
                }
                resultStr += equipSkilldesc;
            }

            return resultStr;
        }
        #endregion
        #region 装备升级
        /// <summary>
        /// Adds a temporary tip at ErrorTipPos and tweens its y down by 40 over 0.8 s.
        /// SetUpdate(true) makes the tween ignore the time scale. The tip disposes itself when the
        /// tween completes.
        /// </summary>
        public void ShowLevelUpErrorTip(string msg)
        {
            FUIErrorTip tip = FUIErrorTip.CreateInstance();
            FUIEquipmentPanel.Add(tip, true);
            tip.Visible = true;
            tip.TipText.text = msg;
            float x_start = FUIEquipmentPanel.ErrorTipPos.position.x;
            float y_start = FUIEquipmentPanel.ErrorTipPos.position.y;
            float y_end = FUIEquipmentPanel.ErrorTipPos.position.y - 40;
            tip.self.position = new Vector3(x_start, y_start);
            DOTween.To(() => y_start, x => y_start = x, y_end, 0.8f)
                .SetAutoKill().OnUpdate(() =>
                {
                    tip.self.position = new Vector3(x_start, y_start);
                })
                .SetUpdate(true)
                .OnComplete(() =>
                {
                    tip.Dispose();
                });
        }
        /// <summary>
        /// Checks the material, then the gold, before spending anything. It then gives the hero the
        /// target's skill, swaps the slot's id, resets the slot's target index to 0 and refreshes
        /// the panel. Stats change by difference only while the hero is alive; for example, old
        /// Damage 10 and new Damage 25 add 15 to DamageAdd.
        /// </summary>
        public void LevelUpEquip()
        {
            EquipmentResConfig equipConfig
    = (EquipmentResConfig)configCom.Get(typeof(EquipmentResConfig), EquipmentIdArr[currentEquipPos]);

            string[] matArr = equipConfig.Material.Split('|');
            string[] matCountArr = equipConfig.MatCount.Split('|');
            int currentMatId = int.Parse(matArr[targetEquipIndexArr[currentEquipPos]]);
            int currentMatCount = int.Parse(matCountArr[targetEquipIndexArr[currentEquipPos]]);
            if (!CheckMatCount(currentMatId, currentMatCount))
            {
                ShowLevelUpErrorTip("材料不足");
                return;
            }
            if (!battleCom.isGoldCheap(equipConfig.LevelUpPrice))
            {
                ShowLevelUpErrorTip("金币不足");
                return;
            }
            CostMat(currentMatId, currentMatCount, equipConfig.LevelUpPrice);
            EquipmentResConfig targetEquipConfig
    = (EquipmentResConfig)configCom.Get(typeof(EquipmentResConfig), currentTargetEquipId);
            if (targetEquipConfig.SkillId != 0)
            {
                // The entry exists because LookTargetEquip described this target, creating its
                // skill entity, when it was shown.
                HeroEntitySystem.AddEquipSkill(battleCom.hero, EquipSkillDict[targetEquipConfig.SkillId]);
            }
            EquipmentIdArr[currentEquipPos] = currentTargetEquipId;
            targetEquipIndexArr[currentEquipPos] = 0;
            RefreshEquipInfo(currentEquipPos);
            if (!battleCom.hero.isDead)
                ChangeEquipForProperty(equipConfig, targetEquipConfig);
        }
        #endregion

        #region 装备能力改变
        public void InitEquipForProperty()
        {
            // A config with all stats at zero serves as the "old" equipment, so each slot's full
            // bonus is added; every call adds those bonuses again.
            EquipmentResConfig empty = new EquipmentResConfig();//空装备
            for (int i = 0; i < EquipmentIdArr.Length; i++)
            {
                EquipmentResConfig equipConfig
    = (EquipmentResConfig)configCom.Get(typeof(EquipmentResConfig), EquipmentIdArr[i]);
                ChangeEquipForProperty(empty, equipConfig);
            }
        }
        /// <summary>
        /// Moves each of the six stat bonuses from the old equipment to the new one in the hero's
        /// matching *Add numeric value.
        /// </summary>
        public void ChangeEquipForProperty(EquipmentResConfig oldEquip, EquipmentResConfig newEquip)
        {
            NumOffsetHandle(oldEquip.MaxHP, newEquip.MaxHP, NumericType.MaxHPAdd);
            NumOffsetHandle(oldEquip.Damage, newEquip.Damage, NumericType.DamageAdd);
            NumOffsetHandle(oldEquip.Defence, newEquip.Defence, NumericType.DefenceAdd);
            NumOffsetHandle(oldEquip.AttackSpeed, newEquip.AttackSpeed, NumericType.AttackSpeedAdd);
            NumOffsetHandle(oldEquip.CriticlePercent, newEquip.CriticlePercent, NumericType.CriticalHitPercentAdd);
            NumOffsetHandle(oldEquip.CriticleDamage, newEquip.CriticleDamage, NumericType.CriticalHitDamageAdd);
        }
        /// <summary>
        /// offset works out to new minus old; the zero checks change nothing in the arithmetic. For
        /// example, old 10 and new 25 give +15, and old 5 and new 0 give -5. The hero's numeric
        /// component is written only when the offset is non-zero.
        /// </summary>
        public void NumOffsetHandle(int oldValue, int newValue, NumericType numType)
        {
            int offset = 0;
            if (oldValue != 0)
            {
                offset -= oldValue;
            }
            if (newValue != 0)
            {
                offset += newValue;
            }
            if (offset != 0)
            {
                int newNumValue = battleCom.hero.numericCom[numType];
                newNumValue += offset;
                //这会调用加载血条 也会立马回满血
                battleCom.hero.numericCom.Set(numType, newNumValue);
            }
        }
        /// <summary>
        /// Sums one stat over all slots straight from the configs, without reading hero state. It
        /// takes the base types such as MaxHP, not the *Add types, and returns 0 for any other
        /// type.
        /// </summary>
        public int GetPropertyByType(NumericType type)
        {
            int returnvalue = 0;
            for (int i = 0; i < EquipmentIdArr.Length; i++)
            {
                EquipmentResConfig equipConfig = (EquipmentResConfig)configCom.Get(typeof(EquipmentResConfig), EquipmentIdArr[i]);
                switch (type)
                {
                    case NumericType.MaxHP:
                        returnvalue += equipConfig.MaxHP;
                        break;
                    case NumericType.Damage:
                        returnvalue += equipConfig.Damage;
                        break;
                    case NumericType.Defence:
                        returnvalue += equipConfig.Defence;
                        break;
                    case NumericType.AttackSpeed:
                        returnvalue += equipConfig.AttackSpeed;
                        break;
                    case NumericType.CriticalHitPercent:
                        returnvalue += equipConfig.CriticlePercent;
                        break;
                    case NumericType.CriticalHitDamage:
                        returnvalue += equipConfig.CriticleDamage;
                        break;
                }
            }
            return returnvalue;
        }
        #endregion

        /// <summary>
        /// Returns a copy made by a JSON round-trip, so changes the caller makes do not touch the
        /// slots.
        /// </summary>
        public int[] GetEquipmentIdArr()
        {
            return DeepCopyHelper.DeepCopyByJson<int[]>(EquipmentIdArr);
        }
    }
}
