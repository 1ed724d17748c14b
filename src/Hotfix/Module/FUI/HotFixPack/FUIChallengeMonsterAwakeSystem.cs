/*
 * Forwards the GObject passed when a FUIChallengeMonster is created to that component's own Awake
 * method.
 */
using FairyGUI;
using UnityEngine;
using ETModel;

namespace ETHotfix.HotFixPack
{
	[ObjectSystem]
    public class FUIChallengeMonsterAwakeSystem : AwakeSystem<FUIChallengeMonster, GObject>
    {
        public override void Awake(FUIChallengeMonster self, GObject go)
        {
            self.Awake(go);
        }
    }
}
