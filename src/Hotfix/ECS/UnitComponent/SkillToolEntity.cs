/*
 * A skill book shown as one pooled item in the skill selection list. On awake it takes a list
 * item, labels and shows it, makes it draggable with this entity as the drag data, and shows the
 * skill's description when clicked. Disposal disposes the item wrapper, clears the description
 * text and releases the references.
 */
using ETModel;
using ETHotfix.HotFixPack;

namespace ETHotfix
{
    [ObjectSystem]
    public class SkillToolEntityAwakeSystem : AwakeSystem<SkillToolEntity, BaseSkillConfigEntity>
    {
        public override void Awake(SkillToolEntity self, BaseSkillConfigEntity skillEntity)
        {
            self.Awake(skillEntity);
        }
    }

    /// <summary>
    /// 技能书：技能选择面板SkillList中的一项，拖到技能槽上学习
    /// </summary>
    public class SkillToolEntity : Entity
    {
        public BaseSkillConfigEntity skillEntity;
        public FUISkillResItem item;
        public FUISkillSelectCom skillSelectCom;

        public void Awake(BaseSkillConfigEntity skillEntity)
        {
            this.skillEntity = skillEntity;

            // Requires a FUI named MainPanel under FUIComponent; if there is none, casting null
            // succeeds and the next line throws NullReferenceException.
            FUIMainPanel mainPanel = (FUIMainPanel)Game.Scene.GetComponent<FUIComponent>().Get("MainPanel");
            skillSelectCom = mainPanel.SkillSelectCom;

            //从列表池中取出一项作为技能书
            item = FUISkillResItem.GetFormPool(skillSelectCom.SkillList.AddItemFromPool());
            item.self.title = skillEntity.SkillLevelName;
            item.self.visible = true;

            //拖动时携带技能书实体，技能槽的onDrop中通过context.data取得
            item.self.draggable = true;
            item.self.data = this;

            //点击技能书显示技能描述
            item.self.onClick.Set(ShowDesc);
        }

        public void ShowDesc()
        {
            // The description is the level name, a newline, then the text from GetSkillDesc.
            skillSelectCom.SkillDesText.text = skillEntity.SkillLevelName + "\n" + skillEntity.GetSkillDesc();
        }

        public void SetVisible(bool visible)
        {
            item.self.visible = visible;
        }

        public override void Dispose()
        {
            if (IsDisposed)
            {
                return;
            }

            base.Dispose();

            //列表项由调用者RemoveChildrenToPool归还列表池
            item.Dispose();
            item = null;

            skillSelectCom.SkillDesText.text = "";
            skillSelectCom = null;

            //未被放入技能槽的技能书，其技能配置实体一并释放
            skillEntity.Dispose();
            skillEntity = null;
        }
    }
}
