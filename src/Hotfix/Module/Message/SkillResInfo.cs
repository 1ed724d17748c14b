/*
 * A Protobuf message carrying a unit id, a skill id and a skill name as fields 1, 2 and 3. WriteTo
 * and CalculateSize skip any field still at its default (0 or empty), as proto3 encoding does.
 * MergeFrom clears all three fields before reading, so a reused instance keeps none of its old
 * values. The parser gets new instances from MessagePool.
 */
using ETModel;
using pb = global::Google.Protobuf;

namespace ETHotfix
{
    /// <summary>
    /// 技能资源信息（哪个单元，哪个技能）
    /// </summary>
    [Message(HotfixOpcode.SkillResInfo)]
    public class SkillResInfo : pb::IMessage
    {
        private static readonly pb::MessageParser<SkillResInfo> _parser = new pb::MessageParser<SkillResInfo>(() => (SkillResInfo)MessagePool.Instance.Fetch(typeof(SkillResInfo)));
        public static pb::MessageParser<SkillResInfo> Parser { get { return _parser; } }

        private long unitId_;
        private int skillId_;
        private string skillName_ = "";

        public long UnitId
        {
          get { return unitId_; }
          set
          {
            unitId_ = value;
          }
        }

        /// <summary>
        /// SkillResConfig 的 Id
        /// </summary>
        public int SkillId
        {
          get { return skillId_; }
          set
          {
            skillId_ = value;
          }
        }

        public string SkillName
        {
          get { return skillName_; }
          set
          {
            // A null value throws ArgumentNullException, so the Length checks below never meet
            // null.
            skillName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        public void WriteTo(pb::CodedOutputStream output) {
          if (UnitId != 0L) {
            // Tag 8 is field 1 shifted left 3 bits with wire type 0 (varint).
            output.WriteRawTag(8);
            output.WriteInt64(UnitId);
          }
          if (SkillId != 0) {
            // Tag 16 is field 2 with wire type 0 (varint).
            output.WriteRawTag(16);
            output.WriteInt32(SkillId);
          }
          if (SkillName.Length != 0) {
            // Tag 26 is field 3 with wire type 2 (length-delimited).
            output.WriteRawTag(26);
            output.WriteString(SkillName);
          }
        }

        public int CalculateSize()
        {
          int size = 0;
          if (UnitId != 0L) {
            // Each tag is below 128, so it takes one byte on top of the value's size.
            size += 1 + pb::CodedOutputStream.ComputeInt64Size(UnitId);
          }
          if (SkillId != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(SkillId);
          }
          if (SkillName.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(SkillName);
          }
          return size;
        }

        public void MergeFrom(pb::CodedInputStream input) 
        {
          // Because of this reset, reading replaces the whole message rather than merging into it.
          UnitId = 0L;
          SkillId = 0;
          skillName_ = "";
          uint num;
          // ReadTag returns 0 at the end of input, which ends the loop.
          while ((num = input.ReadTag()) != 0U)
          {
            switch(num)
            {
              default:
                // Unknown fields are skipped, so input carrying extra fields still parses.
                input.SkipLastField();
                break;
              case 8:
                UnitId = input.ReadInt64();
                break;
              case 16:
                SkillId = input.ReadInt32();
                break;
              case 26:
                SkillName = input.ReadString();
                break;
            }
          }
        }
    }
}
