/*
 * Keeps a unit's buffs grouped by a long key, with each key holding a list of buff entities. The
 * awake system creates the dictionary, so every other method needs Awake to have run first. Both
 * clearing methods dispose each buff before emptying its list.
 */
using ETModel;
using System.Collections.Generic;

namespace ETHotfix
{
    [ObjectSystem]
    public class BuffComponentAwakeSystem : AwakeSystem<BuffComponent>
    {
        public override void Awake(BuffComponent self)
        {
            self.Awake();
        }
    }

    //管理一个单位身上的buff
    public class BuffComponent : Component
    {
        public Dictionary<long, List<BuffBaseEntity>> buffDict;

        public void Awake()
        {
            buffDict = new Dictionary<long, List<BuffBaseEntity>>();
        }
        public void AddBuff(long id, BuffBaseEntity entity)
        {
            // The first buff under an id creates its list, and later buffs are appended, so the
            // same entity can be added twice.
            if (!buffDict.ContainsKey(id))
            {
                buffDict.Add(id, new List<BuffBaseEntity>());
            }
            buffDict[id].Add(entity);
        }

        public void RemoveBuff(long id, BuffBaseEntity entity)
        {
            // The id must already have an entry; otherwise the indexer throws
            // KeyNotFoundException.
            buffDict[id].Remove(entity);
        }

        //单位死亡，清理死亡单位身上的buff
        public void RemoveBuffOnUnitDead(long id)
        {
            if (buffDict.ContainsKey(id))
            {
                for (int i = 0; i < buffDict[id].Count; i++)
                {
                    buffDict[id][i].Dispose();
                }
                // The key stays with an empty list, so a later AddBuff for this id reuses it.
                buffDict[id].Clear();
            }
        }

        //战斗胜利时，清理双方身上的buff
        public void ClearBuff()
        {
            foreach (var item in buffDict)
            {
                for (int i = 0; i < item.Value.Count; i++)
                {
                    item.Value[i].Dispose();
                }
                item.Value.Clear();
            }
            // Unlike RemoveBuffOnUnitDead, this also drops every key.
            buffDict.Clear();
        }
    }
}
