/*
 * Passes the created GObject to FUIBaseBuildingCom's Awake when that component is made.
 */
using FairyGUI;
using UnityEngine;
using ETModel;

namespace ETHotfix.HotFixPack
{
	[ObjectSystem]
    public class FUIBaseBuildingComAwakeSystem : AwakeSystem<FUIBaseBuildingCom, GObject>
    {
        public override void Awake(FUIBaseBuildingCom self, GObject go)
        {
            self.Awake(go);
        }
    }
}
