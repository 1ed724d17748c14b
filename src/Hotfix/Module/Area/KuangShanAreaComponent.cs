/*
 * Manages one material area. Awake sets slot 3, config 8001 and a 0.5 second spawn spacing, and
 * binds the KuangShan panel widgets. EnterArea starts a monster refresh when the area opens empty.
 * MonsterDead gives a chance at GoldKuangId once no monster is left. EquipCom is fetched inside
 * EnterArea, so a drop roll before the first EnterArea would find it null.
 */
using System.Collections.Generic;
using ETModel;
using DG.Tweening;
using FairyGUI;

namespace ETHotfix
{
    [ObjectSystem]
    public class KuangShanAreaComponentAwakeSystem : AwakeSystem<KuangShanAreaComponent>
    {
        public override void Awake(KuangShanAreaComponent self)
        {
            self.Awake();
        }
    }
    
    [ObjectSystem]
    public class KuangShanAreaComponentStartSystem : StartSystem<KuangShanAreaComponent>
    {
        public override void Start(KuangShanAreaComponent self)
        {
            self.Start();
        }
    }

    public class KuangShanAreaComponent : AreaBaseComponent
    {
        private HotFixPack.FUIMainPanel mainPanel;

        public int GoldKuangId = 1001;
        public int Rate;
        public EquipmentComponent EquipCom;

        public void Awake()
        {

            AreaPlaceIndex = 3;
            monsterConfigStartIndex = 8001;
            IntervalPerMonster = 0.5f;
            this.Rate = 100;

            MonsterDict = new Dictionary<long, MonsterEntity>();
            // There are six seat lists, indexed 0 to 5.
            SeatMonsterList = new List<List<long>>();
            for (int i = 0; i < 6; i++)
            {
                SeatMonsterList.Add(new List<long>());
            }

            mainPanel = (HotFixPack.FUIMainPanel)Game.Scene.GetComponent<FUIComponent>().Get("MainPanel");
            AreaUICom = mainPanel.KuangShanArea;
            // Sets sortingOrder 10 so Pos0 draws above siblings with lower orders.
            AreaUICom.Pos0.self.sortingOrder = 10;
            AreaBtn = mainPanel.KuangShanAreaBtn;


        }
        /// <summary>
        /// Compares RandomHelper.RandomNumber(0, 100) with Rate. When the roll is lower, one
        /// GoldKuangId is added to the equipment component.
        /// </summary>
        public void RandomGenerateMat()
        {
            if (RandomHelper.RandomNumber(0,100) < Rate)
            {
                EquipCom.AddMat(GoldKuangId,1);
            }
        }
        public override void EnterArea(bool state)
        {
            base.EnterArea(state);

            if (EquipCom == null)
            {
                EquipCom = Game.Scene.GetComponent<EquipmentComponent>();
            }
            if (state)
            {
                // If waveTweener is still playing, the method returns and no second refresh
                // begins.
                if (waveTweener != null && waveTweener.IsPlaying())
                {
                    return;
                }
                if (this.MonsterDict.Count == 0)
                {
                    StartRefreshMonster();
                }

            }
        }

        public override int GetMonsterConfigId()
        {
            // This returns the fixed start index, so every monster in this area uses config 8001.
            return monsterConfigStartIndex;
        }


        public override void MonsterDead(long id, int seatIndex)
        {
            base.MonsterDead(id, seatIndex);

            // This runs after the base call. When the dictionary is empty it makes one drop roll
            // and does not start a new wave itself.
            if (this.MonsterDict.Count == 0)
            {
                RandomGenerateMat();
            }
        }

        public override void ResetBattleCacheData()
        {
            base.ResetBattleCacheData();

            // Hides Pos0 and empties its name text after the base reset.
            this.AreaUICom.Pos0.Visible = false;
            this.AreaUICom.Pos0.MonsterNameText.text = "";
        }
    }
}
