/*
 * Forwards the GObject given to ComponentFactory.Create for an FUISkillTipCom into that instance's
 * Awake.
 */
using UnityEngine;
using FairyGUI;

//客户端自动生成-请勿手工修改
namespace ETHotfix.HotFixPack
{
	[ETModel.ObjectSystem]
	public class FUISkillTipComAwakeSystem : AwakeSystem<FUISkillTipCom, FairyGUI.GObject>
	{
		public override void Awake(FUISkillTipCom self, GObject go)
		{
			self.Awake(go);
		}
	}
	   
}
