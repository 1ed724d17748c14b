/*
 * Forwards the Awake call and its GObject to FUIResBtn.Awake.
 */
namespace ETHotfix.HotFixPack
{
	
	[ETModel.ObjectSystemAttribute]
	public class FUIResBtnAwakeSystem : AwakeSystem<FUIResBtn, FairyGUI.GObject>
	{
		public override void Awake(FUIResBtn self, FairyGUI.GObject go)
		{
				self.Awake(go);
		}
	}
}
