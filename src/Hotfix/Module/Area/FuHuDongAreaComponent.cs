/*
 * The explore area at place index 6 repeats a single fixed monster config, 8004, instead of
 * following the home wave counter. A new wave starts on entering the area, but only when no spawn
 * tween is running and no monsters are alive. When the last live monster dies, it may award one
 * unit of a material through EquipmentComponent. Its setup builds six empty seat lists and binds
 * the FuHuDong parts of the main panel.
 */
using DG.Tweening;
using UnityEngine;
using ETModel;
using ETHotfix.HotFixPack;
using System.Collections.Generic;

namespace ETHotfix
{
    [ObjectSystem]
    public class FuHuDongAreaComponentAwakeSystem : AwakeSystem<FuHuDongAreaComponent>
    {
        public override void Awake(FuHuDongAreaComponent self)
        {
            self.Awake();
        }
    }

    [ObjectSystem]
    public class FuHuDongAreaComponentStartSystem : StartSystem<FuHuDongAreaComponent>
    {
        public override void Start(FuHuDongAreaComponent self)
        {
            self.Start();
        }
    }

    public class FuHuDongAreaComponent : AreaBaseComponent
    {
        FUIMainPanel mainPanel;
        /// <summary>
        /// Material id passed to EquipmentComponent.AddMat.
        /// </summary>
        public int MatId = 1004;
        /// <summary>
        /// Chance out of 100, compared against RandomHelper.RandomNumber(0, 100) in
        /// RandomGenerateMat.
        /// </summary>
        public int Rate;
        public EquipmentComponent EquipCom;
        //探险区
        public void Awake()
        {

            AreaPlaceIndex = 6;

            monsterConfigStartIndex = 8004;

            IntervalPerMonster = 0.5f;

            Rate = 100;
            
            MonsterDict = new Dictionary<long, MonsterEntity>();

            SeatMonsterList = new List<List<long>>();

            for (int i = 0; i < 6; i++)
            {
                SeatMonsterList.Add(new List<long>());
            }

            mainPanel = (FUIMainPanel)Game.Scene.GetComponent<FUIComponent>().Get("MainPanel");

            AreaUICom = mainPanel.FuHuDongArea;

            // Raises the front-seat panel's sorting order so it draws above other area elements.
            AreaUICom.Pos0.self.sortingOrder = 10;

            AreaBtn = mainPanel.FuHuDongAreaBtn;
        }

        public void RandomGenerateMat()
        {
            if (RandomHelper.RandomNumber(0,100)<Rate)
            {
                EquipCom.AddMat(MatId, 1);
                
            }
        }

        public override void EnterArea(bool state)
        {
            base.EnterArea(state);
            // Fetched on first entry rather than in Awake, and needed before any kill can call
            // RandomGenerateMat.
            if (EquipCom==null)
            {
                EquipCom = Game.Scene.GetComponent<EquipmentComponent>();
            }
            if(state)
            {
                if (waveTweener!=null&&waveTweener.IsPlaying())
                {
                    return;
                }
                // Re-entering while monsters are still alive keeps the current wave instead of
                // resetting it.
                if (MonsterDict.Count==0)
                {
                    StartRefreshMonster();
                }
            }
        }

        public override int GetMonsterConfigId()
        {
            return monsterConfigStartIndex;
        }

        public override void MonsterDead(long id, int seatIndex)
        {
            base.MonsterDead(id, seatIndex);
            // The base call has already removed the monster, so a count of zero means this kill
            // cleared the wave.
            if (MonsterDict.Count==0)
            {
                RandomGenerateMat();
            }
        }

        public override void ResetBattleCacheData()
        {         
            base.ResetBattleCacheData();
            AreaUICom.Pos0.Visible = false;
            AreaUICom.Pos0.MonsterNameText.text = "";
        }
    }
}
