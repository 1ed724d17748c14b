/*
 * A scene-wide registry maps place indexes to area components and sends monster deaths to the
 * right area. Its Awake creates the dictionary first and then adds every area component to the
 * scene. Each area's Start then registers itself through AddAreaCom. After the area has handled a
 * death, listeners subscribed through the register methods are notified.
 */
using System.Collections.Generic;
using ETModel;

namespace ETHotfix
{
    [ObjectSystem]
    public class GlobalAreaComponentAwakeSystem : AwakeSystem<GlobalAreaComponent>
    {
        public override void Awake(GlobalAreaComponent self)
        {
            self.Awake();
        }
    }
    public class GlobalAreaComponent:Component
    {
        public Dictionary<int,AreaBaseComponent> areaComDict;

        public System.Action MonsterDeadAction;

        public void Awake()
        {
            // Must exist before the areas are added, since their Start calls AddAreaCom on it.
            areaComDict = new Dictionary<int, AreaBaseComponent>();
            Game.Scene.AddComponent<HomeAreaComponent>();
            Game.Scene.AddComponent<PracticeAreaComponent>();
            Game.Scene.AddComponent<KuangShanAreaComponent>();
            Game.Scene.AddComponent<JiaoTangAreaComponent>();
            Game.Scene.AddComponent<RongluAreaComponent>();
            Game.Scene.AddComponent<FuHuDongAreaComponent>();
            Game.Scene.AddComponent<ShiLianAreaComponent>();
            Game.Scene.AddComponent<ShiShenAreaComponent>();
            Game.Scene.AddComponent<ShengDianAreaComponent>();
            Game.Scene.AddComponent<JiTanAreaComponent>();
            Game.Scene.AddComponent<WangZuoAreaComponent>();
        }

        public void AddAreaCom(int placeIndex,AreaBaseComponent com)
        {
            areaComDict.Add(placeIndex,com);
        }

        public AreaBaseComponent this[int placeIndex]
        {
            get
            {
                // An index with no registered area throws KeyNotFoundException.
                return areaComDict[placeIndex];
            }
        }

        public void MonsterDead(int placeIndex,long id,int seatIndex)
        {
            // The area updates its own state first, so listeners already see the monster removed.
            areaComDict[placeIndex].MonsterDead(id,seatIndex);
            MonsterDeadAction?.Invoke();
        }

        public void RegistMonsterDeadAction(System.Action action)
        {
            MonsterDeadAction += action;
        }

        public void UnRegistMonsterDeadAction(System.Action action)
        {
            MonsterDeadAction -= action;
        }

        public void ClearCache()
        {
            foreach (var item in areaComDict)
            {
                item.Value.ResetBattleCacheData();
            }
            // Besides resetting every area, this drops all death listeners, so subscribers must
            // register again.
            MonsterDeadAction = null;
        }
    }
}
