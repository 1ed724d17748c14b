/*
 * Defines a combat area that refills its monsters on entry and, each time it is cleared, may add
 * one material to the EquipmentComponent. The two ObjectSystem classes forward the framework's
 * Awake and Start callbacks to the component. Awake sets fixed area constants and binds the area
 * UI from the main panel. EnterArea caches EquipCom on first use and starts a refresh only when no
 * monsters are alive and no wave tween is playing. MonsterDead calls RandomGenerateMat once
 * MonsterDict empties.
 */
using ETModel;
using ETHotfix.HotFixPack;
using FairyGUI;
using DG.Tweening;
using System.Collections.Generic;

namespace ETHotfix
{

    [ObjectSystem]
    public class WangZuoAreaComponentAwakeSystem : AwakeSystem<WangZuoAreaComponent>
    {
        public override void Awake(WangZuoAreaComponent self)
        {
            self.Awake();
        }
    }

    [ObjectSystem]
    public class WangZuoAreaComponentStartSystem : StartSystem<WangZuoAreaComponent>
    {
        public override void Start(WangZuoAreaComponent self)
        {
            self.Start();
        }
    }
    public class WangZuoAreaComponent : AreaBaseComponent
    {
        FUIMainPanel mainPanel;
        /// <summary>
        /// Candidate material ids. One is picked uniformly per successful roll.
        /// </summary>
        public int[] MatIdArr = new int[]{ 1009, 1010, 1011, 1012 };

        /// <summary>
        /// Percentage chance, compared against RandomHelper.RandomNumber(0, 100). With the Awake
        /// value of 100, the roll passes whenever the result is below 100.
        /// </summary>
        public int Rate;
         
        /// <summary>
        /// Cached lazily in EnterArea. RandomGenerateMat uses it, so the area must have been
        /// entered once before it runs.
        /// </summary>
        public EquipmentComponent EquipCom;
        public void Awake()
        {
            this.AreaPlaceIndex = 11;
            this.monsterConfigStartIndex = 8009;
            this.IntervalPerMonster = 0.5f;
            this.Rate = 100;

            this.MonsterDict = new Dictionary<long, MonsterEntity>();
            this.SeatMonsterList = new List<List<long>>();
            for (int i = 0; i < 6; i++)
            {
                this.SeatMonsterList.Add(new List<long>());
            }
            
            this.mainPanel = (FUIMainPanel)Game.Scene.GetComponent<FUIComponent>().Get("MainPanel");
            // Points the base class's AreaUICom and AreaBtn at the main panel's YongHengArea
            // widgets.
            AreaUICom = mainPanel.YongHengArea;
            AreaUICom.Pos0.self.sortingOrder = 10;

            AreaBtn = mainPanel.YongHengAreaBtn;

        }

        #region LuoPan 
        public void RandomGenerateMat()
        {
            // Adds exactly one unit of the chosen material id per passing roll.
            if (RandomHelper.RandomNumber(0, 100) < this.Rate)
            {
                int index = RandomHelper.RandomNumber(0, MatIdArr.Length);
                EquipCom.AddMat(MatIdArr[index],1);
            }
           
        }
        #endregion

        /// <summary>
        /// 玉衡区域刷怪
        /// </summary>
        public override void EnterArea(bool state)
        {
            base.EnterArea(state);

            if (EquipCom == null)
            {
                EquipCom = Game.Scene.GetComponent<EquipmentComponent>();
            }

            // Only entering (state true) can start a refresh.
            if (state)
            {
                // A playing wave tween means a refresh is already running, so returning avoids
                // starting a second one.
                if (waveTweener != null && waveTweener.IsPlaying())
                {
                    return;
                }

                if (this.MonsterDict.Count == 0)
                {
                    this.StartRefreshMonster();
                }
            }
        }

        public override int GetMonsterConfigId()
        {
            return this.monsterConfigStartIndex;
        }

        public override void MonsterDead(long id, int seatIndex)
        {
            base.MonsterDead(id, seatIndex);
            // Runs the roll only on the death that empties MonsterDict, which gives at most one
            // roll per cleared wave.
            if (MonsterDict.Count == 0)
            {
                this.RandomGenerateMat();
            }
        }

        public override void ResetBattleCacheData()
        {
            base.ResetBattleCacheData();
            this.AreaUICom.Pos0.Visible = false;
            this.AreaUICom.Pos0.MonsterNameText.text = "";
        }
    }
}
