/*
 * Queries an area's monsters by seat. Each seat list holds monster ids, and every id is resolved
 * through the area's monster dictionary, dropping missing, disposed or dead monsters. The front
 * query gathers seats 0 through distance−1, and the random query picks only from seat 0.
 */
using System.Collections.Generic;
using ETModel;

namespace ETHotfix
{
    /// <summary>
    /// 区域内怪物的查询
    /// </summary>
    public static class AreaComponentSystem
    {
        /// <summary>
        /// 获取从最前排(0号位)起共distance排座位上的所有存活怪物（distance为1时只有0号位）
        /// </summary>
        public static List<MonsterEntity> GetFrontPosAllMonster(AreaBaseComponent area, int distance)
        {
            List<MonsterEntity> result = new List<MonsterEntity>();
            // This clamps to the number of seats. With 6 seats, a distance of 2 scans seats 0 and
            // 1, a distance of 9 scans all six, and 0 or less returns an empty list.
            int seatCount = distance < area.SeatMonsterList.Count ? distance : area.SeatMonsterList.Count;
            for (int seat = 0; seat < seatCount; seat++)
            {
                List<long> idList = area.SeatMonsterList[seat];
                for (int i = 0; i < idList.Count; i++)
                {
                    MonsterEntity monster = GetAliveMonster(area, idList[i]);
                    if (monster != null)
                    {
                        result.Add(monster);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 从0号位随机获取不重复的count个存活怪物（不足count个时全部返回）
        /// </summary>
        public static List<MonsterEntity> GetPos0RandomMonster(AreaBaseComponent area, int count)
        {
            List<MonsterEntity> pos0List = GetFrontPosAllMonster(area, 1);
            // When seat 0 holds no more than count live monsters, they all come back in seat
            // order, without shuffling.
            if (pos0List.Count <= count)
            {
                return pos0List;
            }

            List<MonsterEntity> result = new List<MonsterEntity>();
            // Each returned index selects one monster from pos0List.
            int[] indexArr = RandomHelper.RandomAreaNoRepeat(0, pos0List.Count, count);
            for (int i = 0; i < indexArr.Length; i++)
            {
                result.Add(pos0List[indexArr[i]]);
            }
            return result;
        }

        private static MonsterEntity GetAliveMonster(AreaBaseComponent area, long id)
        {
            if (!area.MonsterDict.TryGetValue(id, out MonsterEntity monster))
            {
                return null;
            }
            // An id can stay in the dictionary after its entity is disposed or marked dead, so
            // both are filtered out.
            if (monster.IsDisposed || monster.isDead)
            {
                return null;
            }
            return monster;
        }
    }
}
