/*
 * Runs the practice area. Awake sets slot 1, monster config 6001, a 0.4 second spawn spacing and
 * testOpen, and binds the PractiseArea widgets. The area rolls no drops and keeps no equipment
 * reference. Instead, MonsterDead starts a new refresh whenever the last monster dies, so waves
 * follow one after another without the area being entered again.
 */
using System.Collections.Generic;
using ETModel;
using DG.Tweening;
using FairyGUI;

namespace ETHotfix
{
    [ObjectSystem]
    public class PracticeAreaComponentAwakeSystem : AwakeSystem<PracticeAreaComponent>
    {
        public override void Awake(PracticeAreaComponent self)
        {
            self.Awake();
        }
    }
    
    [ObjectSystem]
    public class PracticeAreaComponentStartSystem : StartSystem<PracticeAreaComponent>
    {
        public override void Start(PracticeAreaComponent self)
        {
            self.Start();
        }
    }

    public class PracticeAreaComponent : AreaBaseComponent
    {
        private HotFixPack.FUIMainPanel mainPanel;

        public void Awake()
        {

            AreaPlaceIndex = 1;
            monsterConfigStartIndex = 6001;
            IntervalPerMonster = 0.4f;
            testOpen = true;
                
            MonsterDict = new Dictionary<long, MonsterEntity>();
            // Six seat lists are created, one for each index from 0 to 5.
            SeatMonsterList = new List<List<long>>();
            for (int i = 0; i < 6; i++)
            {
                SeatMonsterList.Add(new List<long>());
            }

            mainPanel = (HotFixPack.FUIMainPanel)Game.Scene.GetComponent<FUIComponent>().Get("MainPanel");
            AreaUICom = mainPanel.PractiseArea;
            // Gives Pos0 sortingOrder 10 so it draws above siblings with lower orders.
            AreaUICom.Pos0.self.sortingOrder = 10;


        }
        
        public override void EnterArea(bool state)
        {
            base.EnterArea(state);

            // There is no waveTweener check here. Only an empty dictionary is required before a
            // refresh starts.
            if (state&&this.MonsterDict.Count == 0)
            {
                StartRefreshMonster();
            }   
        }

        public override void MonsterDead(long id, int seatIndex)
        {
            base.MonsterDead(id, seatIndex);

            // The count is checked after the base call, and an empty dictionary starts the next
            // wave at once.
            if (this.MonsterDict.Count == 0)
            {   
                StartRefreshMonster();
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
