/*
 * Relays the GObject given to ComponentFactory.Create for an FUIGMToolCom into that component's
 * Awake.
 */
using ETModel;

namespace ETHotfix.HotFixPack
{
    [ObjectSystem]
	public class FUIGMToolComAwakeSystem : AwakeSystem<FUIGMToolCom, FairyGUI.GObject>
    {
        public override void Awake(FUIGMToolCom self, FairyGUI.GObject go)
        {
            self.Awake(go);
        }
    }
}
