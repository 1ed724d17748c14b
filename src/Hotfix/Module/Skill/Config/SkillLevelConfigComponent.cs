/*
 * Loads per-skill level parameters once at awake and hands them out as typed arrays. Awake splits
 * the SkillLevelConfig text into lines, parses each line as a BSON document, and stores its
 * LevelConfig array as JSON under its Id. GetParaArr deserialises that JSON into T[] on each call.
 */
using ETModel;
using MongoDB.Bson;
using MongoDB.Bson.IO;
using System.Collections.Generic;
namespace ETHotfix
{
    [ObjectSystem]
    public class SkillLevelConfigComponentAwakeSystem : AwakeSystem<SkillLevelConfigComponent>
    {
        public override void Awake(SkillLevelConfigComponent self)
        {
            self.Awake();
        }
    }

    public class SkillLevelConfigComponent : Component
    {
        Dictionary<int, string> dict = new Dictionary<int, string>();
        JsonWriterSettings jsonWriterSettings = new JsonWriterSettings { OutputMode = new JsonOutputMode() };
        public void Awake()
        {
            var str = ConfigHelper.GetTextByName("SkillLevelConfig");
            // Every element, including an empty one after a trailing newline, goes to
            // BsonDocument.Parse.
            var strArr = str.Split(new char[] { '\n' });
            for(int i = 0; i < strArr.Length; i++)
            {
                var bsondoc = BsonDocument.Parse(strArr[i]);
                var id = bsondoc["Id"].AsInt32;
                var bson = bsondoc["LevelConfig"].AsBsonArray;
                // Dictionary.Add throws on a repeated Id.
                dict.Add(id, bson.ToJson<BsonArray>(jsonWriterSettings));
            }
        }       
        public T[] GetParaArr<T>(int id)
        {
            Log.Debug("获取技能参数:" + id);
            // An unknown id throws KeyNotFoundException from the indexer.
            return JsonHelper.FromJson<T[]>(dict[id]);
        }
    }
}
