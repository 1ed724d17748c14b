/*
 * Registers the Awake and Start systems for SkillAreaComponent. Each system forwards the ET
 * lifecycle callback to the component's own method of the same name.
 */
using ETModel;
using DG.Tweening;
using FairyGUI;

namespace ETHotfix
{
    [ObjectSystem]
    public class SkillAreaComponentAwakeSystem : AwakeSystem<SkillAreaComponent>
    {
        public override void Awake(SkillAreaComponent self)
        {
            self.Awake();
        }
    }
    
    [ObjectSystem]
    public class SkillAreaComponentStartSystem : StartSystem<SkillAreaComponent>
    {
        public override void Start(SkillAreaComponent self)
        {
            self.Start();
        }
    }
}
