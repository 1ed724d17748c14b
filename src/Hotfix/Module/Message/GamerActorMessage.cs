/*
 * Defines four actor messages that encode and decode themselves by hand with the Google.Protobuf
 * coded streams. In each class CalculateSize must report exactly the bytes WriteTo emits, and
 * MergeFrom must match the same raw tags that WriteTo writes. Instances come from the static
 * Parser, whose factory takes objects from MessagePool instead of allocating. For that reason
 * MergeFrom first resets every field to its default before reading, so a reused object keeps
 * nothing from its earlier use. Fields equal to zero are never written, and after decoding they
 * read back as zero.
 */
using ETModel;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;

namespace ETHotfix
{
    [Message(HotfixOpcode.Actor_GamerSceneReadyMessage)]
    public class Actor_GamerSceneReadyMessage : pb::IMessage, IActorLocationMessage, IActorRequest
    {
      /// <summary>
      /// The factory pulls a pooled instance rather than calling new, so an object returned by
      /// Parser may already hold old values until MergeFrom resets it.
      /// </summary>
      private static readonly pb::MessageParser<Actor_GamerSceneReadyMessage> _parser = new pb::MessageParser<Actor_GamerSceneReadyMessage>(() => (Actor_GamerSceneReadyMessage)MessagePool.Instance.Fetch(typeof(Actor_GamerSceneReadyMessage)));
      public static pb::MessageParser<Actor_GamerSceneReadyMessage> Parser { get { return _parser; } }

      public int RpcId { get; set; }
    
      public long ActorId { get; set; }

      /// <summary>
      /// The bytes 208,5 are the varint form of tag 720 (field 90, varint wire type): the low seven
      /// bits of 208 give 80, and 5 × 128 = 640 is added. The bytes 216,5 likewise give tag 728
      /// (field 91). MergeFrom's case labels must use these same numbers.
      /// </summary>
      public void WriteTo(pb::CodedOutputStream output) {
        if (RpcId != 0) {
          output.WriteRawTag(208, 5);
          output.WriteInt32(RpcId);
        }
        if (ActorId != 0L) {
          output.WriteRawTag(216, 5);
          output.WriteInt64(ActorId);
        }
      }

      /// <summary>
      /// Both tags take two bytes as varints, so 2 is added per field. For example, RpcId = 300
      /// needs a 2-byte varint, giving 4. A negative RpcId costs 10 bytes because int32 varints are
      /// sign-extended to 64 bits.
      /// </summary>
      public int CalculateSize() {
        int size = 0;
        if (RpcId != 0) {
          size += 2 + pb::CodedOutputStream.ComputeInt32Size(RpcId);
        }
        if (ActorId != 0L) {
          size += 2 + pb::CodedOutputStream.ComputeInt64Size(ActorId);
        }
        return size;
      }

      public void MergeFrom(pb::CodedInputStream input) 
      {
        // The reset is needed because the instance may come from the pool. A field absent from the
        // input then stays zero, which mirrors WriteTo skipping zero values.
        RpcId = 0;
        ActorId = 0L;
        uint num;
        // ReadTag returns 0 at the end of the input, which ends the loop. Any tag not listed is
        // passed over with SkipLastField, so unknown fields don't stop decoding.
        while ((num = input.ReadTag()) != 0U)
        {
          switch(num) {
            default:
              input.SkipLastField();
              break;
            case 720: {
              RpcId = input.ReadInt32();
              break;
            }
            case 728: {
              ActorId = input.ReadInt64();
              break;
            }
          }
        }
      }
    }


    [Message(HotfixOpcode.Actor_StartGame_Ntt)]
    public class Actor_StartGame_Ntt : pb::IMessage, IActorMessage
    {
      private static readonly pb::MessageParser<Actor_StartGame_Ntt> _parser = new pb::MessageParser<Actor_StartGame_Ntt>(() => (Actor_StartGame_Ntt)MessagePool.Instance.Fetch(typeof(Actor_StartGame_Ntt)));
      public static pb::MessageParser<Actor_StartGame_Ntt> Parser { get { return _parser; } }

      public long ActorId { get; set; }

      /// <summary>
      /// The bytes 240,5 encode tag 752, which is field 94 as a varint (112 + 5 × 128). MergeFrom's
      /// case 752 must stay in step with it.
      /// </summary>
      public void WriteTo(pb::CodedOutputStream output) {
        if (ActorId != 0L) {
          output.WriteRawTag(240, 5);
          output.WriteInt64(ActorId);
        }
      }

      public int CalculateSize() {
        int size = 0;
        if (ActorId != 0L) {
          // Tag 752 needs two bytes, so 2 is added to the varint size of ActorId.
          size += 2 + pb::CodedOutputStream.ComputeInt64Size(ActorId);
        }
        return size;
      }

      public void MergeFrom(pb::CodedInputStream input) 
      {
        // The reset keeps a pooled instance from reporting a stale ActorId when the input omits
        // it.
        ActorId = 0L;
        uint num;
        while ((num = input.ReadTag()) != 0U)
        {
          switch(num) {
            default:
              input.SkipLastField();
              break;
            case 752: {
              ActorId = input.ReadInt64();
              break;
            }
          }
        }
      }
    }


    [Message(HotfixOpcode.Actor_AddAndRunSkillToUnit)]
    public class Actor_AddAndRunSkillToUnit : pb::IMessage, IActorMessage
    {
      private static readonly pb::MessageParser<Actor_AddAndRunSkillToUnit> _parser = new pb::MessageParser<Actor_AddAndRunSkillToUnit>(() => (Actor_AddAndRunSkillToUnit)MessagePool.Instance.Fetch(typeof(Actor_AddAndRunSkillToUnit)));
      public static pb::MessageParser<Actor_AddAndRunSkillToUnit> Parser { get { return _parser; } }

      /// <summary>
      /// This codec is for field 1 with wire type 2 (tag 10). Each SkillResInfo is written as a
      /// length-prefixed nested message and decoded with SkillResInfo.Parser, so decoded entries
      /// also come from the pool.
      /// </summary>
      private static readonly pb::FieldCodec<SkillResInfo> _repeated_resInfoArr_codec = pb::FieldCodec.ForMessage(10, SkillResInfo.Parser);

      private pbc::RepeatedField<SkillResInfo> resInfoArr_ = new pbc::RepeatedField<SkillResInfo>();

      public pbc::RepeatedField<SkillResInfo> ResInfoArr
      {
        get { return resInfoArr_; }
        set
        {
          resInfoArr_ = value;
        }
      }
      public long ActorId { get; set; }

      public void WriteTo(pb::CodedOutputStream output) {
        // The entries are written first, each preceded by tag 10, and an empty list writes
        // nothing. ActorId in this class uses the bytes 208,5, which is tag 720.
        this.resInfoArr_.WriteTo(output, _repeated_resInfoArr_codec);
        if (ActorId != 0L) {
          output.WriteRawTag(208, 5);
          output.WriteInt64(ActorId);
        }
      }

      public int CalculateSize() {
        int size = 0;
        if (ActorId != 0L) {
          size += 2 + pb::CodedOutputStream.ComputeInt64Size(ActorId);
        }
        // The list size counts, for each entry, one tag byte, the length prefix and the nested
        // body. Because it is a plain sum, it matches WriteTo even though the order differs.
        size += resInfoArr_.CalculateSize(_repeated_resInfoArr_codec);
        return size;
      }

      public void MergeFrom(pb::CodedInputStream input) 
      {
        // Entries from a previous use are handed back to MessagePool before the list is cleared;
        // Clear alone would drop them without returning them to the pool.
        for (int i=0 ;i< resInfoArr_.Count; i++)
        {
          MessagePool.Instance.Recycle(resInfoArr_[i]);
        }
        
        resInfoArr_.Clear();
        ActorId = 0L;
        uint num;
        while ((num = input.ReadTag()) != 0U)
        {
          switch(num) {
            default:
              input.SkipLastField();
              break;
            case 10: {
              resInfoArr_.AddEntriesFrom(input, _repeated_resInfoArr_codec);
              break;
            }
            // In this class ActorId is read under tag 720, matching the 208,5 bytes that WriteTo
            // emits for it.
            case 720: {
              ActorId = input.ReadInt64();
              break;
            }
          }
        }
      }
    }


    [Message(HotfixOpcode.Actor_ChooseSkillStage_Ntt)]
    public class Actor_ChooseSkillStage_Ntt : pb::IMessage, IActorMessage
    {
      private static readonly pb::MessageParser<Actor_ChooseSkillStage_Ntt> _parser = new pb::MessageParser<Actor_ChooseSkillStage_Ntt>(() => (Actor_ChooseSkillStage_Ntt)MessagePool.Instance.Fetch(typeof(Actor_ChooseSkillStage_Ntt)));
      public static pb::MessageParser<Actor_ChooseSkillStage_Ntt> Parser { get { return _parser; } }

      /// <summary>
      /// resType is field 4 and skillRootIdList is field 1, both with wire type 2. ForInt32 and
      /// ForInt64 with these tags write packed lists: one tag, a byte length, then all the varints.
      /// </summary>
      private static readonly pb::FieldCodec<int> _repeated_resType_codec = pb::FieldCodec.ForInt32(34);
      private static readonly pb::FieldCodec<long> _repeated_skillRootIdList_codec = pb::FieldCodec.ForInt64(10);

      private pbc::RepeatedField<int> resType_ = new pbc::RepeatedField<int>();
      private pbc::RepeatedField<long> skillRootIdList_ = new pbc::RepeatedField<long>();
      private int chooseTime_;
      private int addGoldCount_;

      public int RpcId { get; set; }
    
      public long ActorId { get; set; }
      public pbc::RepeatedField<int> ResType
      {
        get { return resType_; }
        set
        {
          resType_ = value;
        }
      }
      public pbc::RepeatedField<long> SkillRootIdList
      {
        get { return skillRootIdList_; }
        set
        {
          skillRootIdList_ = value;
        }
      }
      public int ChooseTime
      {
        get { return chooseTime_; }
        set
        {
          chooseTime_ = value;
        }
      }
      public int AddGoldCount
      {
        get { return addGoldCount_; }
        set
        {
          addGoldCount_ = value;
        }
      }

      public void WriteTo(pb::CodedOutputStream output) {
        // Fields go out in field-number order: 1, 2, 3, 4, then 90 and 91. An empty list writes no
        // tag at all.
        this.skillRootIdList_.WriteTo(output, _repeated_skillRootIdList_codec);
        if (ChooseTime != 0) {
          output.WriteRawTag(16);
          output.WriteInt32(ChooseTime);
        }
        if (AddGoldCount != 0) {
          output.WriteRawTag(24);
          output.WriteInt32(AddGoldCount);
        }
        resType_.WriteTo(output, _repeated_resType_codec);
        if (RpcId != 0) {
          output.WriteRawTag(208, 5);
          output.WriteInt32(RpcId);
        }
        if (ActorId != 0L) {
          output.WriteRawTag(216, 5);
          output.WriteInt64(ActorId);
        }
      }

      public int CalculateSize() {
        int size = 0;
        if (RpcId != 0) {
          size += 2 + pb::CodedOutputStream.ComputeInt32Size(RpcId);
        }
        if (ActorId != 0L) {
          size += 2 + pb::CodedOutputStream.ComputeInt64Size(ActorId);
        }
        size += resType_.CalculateSize(_repeated_resType_codec);
        size += skillRootIdList_.CalculateSize(_repeated_skillRootIdList_codec);
        // Tags 16 and 24 (fields 2 and 3, varint) fit in one byte, so only 1 is added here, unlike
        // the two-byte tags 720 and 728 above.
        if (ChooseTime != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(ChooseTime);
        }
        if (AddGoldCount != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(AddGoldCount);
        }
        return size;
      }

      public void MergeFrom(pb::CodedInputStream input) 
      {
        // Only the list contents are cleared, with no recycling, because the elements are plain
        // numbers rather than pooled messages.
        skillRootIdList_.Clear();
        ChooseTime = 0;
        AddGoldCount = 0;
        resType_.Clear();
        RpcId = 0;
        ActorId = 0L;
        uint num;
        while ((num = input.ReadTag()) != 0U)
        {
          switch(num) {
            default:
              input.SkipLastField();
              break;
            // Tag 10 is the packed form and tag 8 the unpacked varint form of field 1.
            // AddEntriesFrom accepts either form, so both labels lead to it.
            case 10:
            case 8: {
              skillRootIdList_.AddEntriesFrom(input, _repeated_skillRootIdList_codec);
              break;
            }
            case 16: {
              ChooseTime = input.ReadInt32();
              break;
            }
            case 24: {
              AddGoldCount = input.ReadInt32();
              break;
            }
            // Tag 34 is the packed form and tag 32 the unpacked form of field 4, and both are
            // decoded by the same codec.
            case 34:
            case 32: {
              resType_.AddEntriesFrom(input, _repeated_resType_codec);
              break;
            }
            case 720: {
              RpcId = input.ReadInt32();
              break;
            }
            case 728: {
              ActorId = input.ReadInt64();
              break;
            }
          }
        }
      }
    }


    [Message(HotfixOpcode.Actor_RVOmovingMsg_Ntt)]
    public class Actor_RVOmovingMsg_Ntt : pb::IMessage, IActorMessage
    {
      private static readonly pb::MessageParser<Actor_RVOmovingMsg_Ntt> _parser = new pb::MessageParser<Actor_RVOmovingMsg_Ntt>(() => (Actor_RVOmovingMsg_Ntt)MessagePool.Instance.Fetch(typeof(Actor_RVOmovingMsg_Ntt)));
      public static pb::MessageParser<Actor_RVOmovingMsg_Ntt> Parser { get { return _parser; } }

      private long id_;
      private float xPos_;
      private float zPos_;
      private float xDir_;
      private float zDir_;
      private float moveSpeed_;

      public long ActorId { get; set; }
      public long Id
      {
        get { return id_; }
        set
        {
          id_ = value;
        }
      }
      public float XPos
      {
        get { return xPos_; }
        set
        {
          xPos_ = value;
        }
      }
      public float ZPos
      {
        get { return zPos_; }
        set
        {
          zPos_ = value;
        }
      }
      public float XDir
      {
        get { return xDir_; }
        set
        {
          xDir_ = value;
        }
      }
      public float ZDir
      {
        get { return zDir_; }
        set
        {
          zDir_ = value;
        }
      }
      public float MoveSpeed
      {
        get { return moveSpeed_; }
        set
        {
          moveSpeed_ = value;
        }
      }

      /// <summary>
      /// Tag 8 is field 1 as a varint. Tags 21, 29, 37, 45 and 53 are fields 2 to 6 with wire type
      /// 5, a fixed 4-byte float. ActorId uses the bytes 232,5, which is tag 744. A float of -0
      /// compares equal to 0F, so it is skipped and decodes as +0.
      /// </summary>
      public void WriteTo(pb::CodedOutputStream output) {
        if (Id != 0L) {
          output.WriteRawTag(8);
          output.WriteInt64(Id);
        }
        if (XPos != 0F) {
          output.WriteRawTag(21);
          output.WriteFloat(XPos);
        }
        if (ZPos != 0F) {
          output.WriteRawTag(29);
          output.WriteFloat(ZPos);
        }
        if (XDir != 0F) {
          output.WriteRawTag(37);
          output.WriteFloat(XDir);
        }
        if (ZDir != 0F) {
          output.WriteRawTag(45);
          output.WriteFloat(ZDir);
        }
        if (MoveSpeed != 0F) {
          output.WriteRawTag(53);
          output.WriteFloat(MoveSpeed);
        }
        if (ActorId != 0L) {
          output.WriteRawTag(232, 5);
          output.WriteInt64(ActorId);
        }
      }

      public int CalculateSize() {
        int size = 0;
        if (ActorId != 0L) {
          size += 2 + pb::CodedOutputStream.ComputeInt64Size(ActorId);
        }
        if (Id != 0L) {
          size += 1 + pb::CodedOutputStream.ComputeInt64Size(Id);
        }
        if (XPos != 0F) {
          // Fixed-width floats always take one tag byte plus 4 data bytes, whatever their value.
          size += 1 + 4;
        }
        if (ZPos != 0F) {
          size += 1 + 4;
        }
        if (XDir != 0F) {
          size += 1 + 4;
        }
        if (ZDir != 0F) {
          size += 1 + 4;
        }
        if (MoveSpeed != 0F) {
          size += 1 + 4;
        }
        return size;
      }

      public void MergeFrom(pb::CodedInputStream input) 
      {
        // All seven fields are zeroed because any of them may be missing from the input.
        Id = 0L;
        XPos = 0F;
        ZPos = 0F;
        XDir = 0F;
        ZDir = 0F;
        MoveSpeed = 0F;
        ActorId = 0L;
        uint num;
        while ((num = input.ReadTag()) != 0U)
        {
          switch(num) {
            default:
              input.SkipLastField();
              break;
            case 8: {
              Id = input.ReadInt64();
              break;
            }
            case 21: {
              XPos = input.ReadFloat();
              break;
            }
            case 29: {
              ZPos = input.ReadFloat();
              break;
            }
            case 37: {
              XDir = input.ReadFloat();
              break;
            }
            case 45: {
              ZDir = input.ReadFloat();
              break;
            }
            case 53: {
              MoveSpeed = input.ReadFloat();
              break;
            }
            // 744 is the decoded value of WriteTo's bytes 232,5 (104 + 5 × 128), which is field 93
            // as a varint.
            case 744: {
              ActorId = input.ReadInt64();
              break;
            }
          }
        }
      }
    }

}
