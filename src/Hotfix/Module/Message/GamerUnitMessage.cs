/*
 * Declares three nested messages describing gamer units. GamerUnitInfo holds one unit's id, model
 * name, seat and position; GamerUnitArrInfo groups a gamer's units under a gamer id and seat;
 * Actor_GamerUnitInitInfo_Ntt carries a list of those groups. Each repeated field is encoded
 * through a FieldCodec that uses the next level's Parser, so decoding the outer message fills
 * every level with instances fetched from MessagePool. On the two outer classes, MergeFrom returns
 * the previous list entries to the pool before clearing. Every MergeFrom resets its scalars first,
 * so reused instances carry no stale values.
 */
using ETModel;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;

namespace ETHotfix
{
   [Message(HotfixOpcode.GamerUnitInfo)]
    public class GamerUnitInfo : pb::IMessage
    {
        private static readonly pb::MessageParser<GamerUnitInfo> _parser = new pb::MessageParser<GamerUnitInfo>(() => (GamerUnitInfo)MessagePool.Instance.Fetch(typeof(GamerUnitInfo)));
        public static pb::MessageParser<GamerUnitInfo> Parser { get { return _parser; } }

        private long unitId_;
        /// <summary>
        /// It starts as the empty string, not null, because WriteTo and CalculateSize read
        /// UnitModelName.Length without any null check.
        /// </summary>
        private string unitModelName_ = "";
        private int seatIndex_;
        private float posX_;
        private float posY_;
        private float rotY_;

        public long UnitId
        {
            get { return unitId_; }
            set
            {
                unitId_ = value;
            }
        }
        
        public string UnitModelName
        {
          get { return unitModelName_; }
          set
          {
            // CheckNotNull throws ArgumentNullException on null, which keeps the non-null rule
            // that WriteTo relies on.
            unitModelName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }
        public int SeatIndex
        {
          get { return seatIndex_; }
          set
          {
            seatIndex_ = value;
          }
        }

        public float PosX
        {
          get { return posX_; }
          set
          {
            posX_ = value;
          }
        }

        public float PosY
        {
          get { return posY_; }
          set
          {
            posY_ = value;
          }
        }

        public float RotY
        {
          get { return rotY_; }
          set
          {
            rotY_ = value;
          }
        }
        
        /// <summary>
        /// Tag 8 is field 1 as a varint. Tags 21, 29 and 37 are fields 2 to 4 as fixed 4-byte
        /// floats. Tag 42 is field 5 as a length-prefixed UTF-8 string. Tag 48 is field 6 as a
        /// varint.
        /// </summary>
        public void WriteTo(pb::CodedOutputStream output) {
          if (UnitId != 0L) {
            output.WriteRawTag(8);
            output.WriteInt64(UnitId);
          }
          if (PosX != 0F) {
            output.WriteRawTag(21);
            output.WriteFloat(PosX);
          }
          if (PosY != 0F) {
            output.WriteRawTag(29);
            output.WriteFloat(PosY);
          }
          if (RotY != 0F) {
            output.WriteRawTag(37);
            output.WriteFloat(RotY);
          }
          if (UnitModelName.Length != 0) {
            output.WriteRawTag(42);
            output.WriteString(UnitModelName);
          }
          if (SeatIndex != 0) {
            output.WriteRawTag(48);
            output.WriteInt32(SeatIndex);
          }
        }

        public int CalculateSize()
        {
          int size = 0;
          if (UnitId != 0L) {
            size += 1 + pb::CodedOutputStream.ComputeInt64Size(UnitId);
          }
          // ComputeStringSize counts the UTF-8 byte length plus its length prefix. For example, a
          // three-letter ASCII name gives 1 + 1 + 3 = 5.
          if (UnitModelName.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(UnitModelName);
          }
          if (SeatIndex != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(SeatIndex);
          }
          // Each nonzero float adds one tag byte plus a fixed 4 bytes.
          if (PosX != 0F) {
            size += 1 + 4;
          }
          if (PosY != 0F) {
            size += 1 + 4;
          }
          if (RotY != 0F) {
            size += 1 + 4;
          }
          return size;
        }

        public void MergeFrom(pb::CodedInputStream input) 
        {
          UnitId = 0L;
          PosX = 0F;
          PosY = 0F;
          RotY = 0F;
          // The field is reset straight to the empty string, which keeps the non-null rule without
          // going through the setter.
          unitModelName_ = "";
          SeatIndex = 0;
          uint num;
          while ((num = input.ReadTag()) != 0U)
          {
            switch(num)
            {
              default:
                input.SkipLastField();
                break;
              case 8:
                UnitId = input.ReadInt64();
                break;
              case 21:
                PosX = input.ReadFloat();
                break;
              case 29:
                PosY = input.ReadFloat();
                break;
              case 37:
                RotY = input.ReadFloat();
                break;
              case 42:
                // ReadString decodes the length-prefixed UTF-8 bytes and never yields null, so the
                // setter's check passes.
                UnitModelName = input.ReadString();
                break;
              case 48:
                SeatIndex = input.ReadInt32();
                break;
            }
          }
        }
    }

    /// <summary>
    /// 游戏单元信息数组
    /// </summary>
    [Message(HotfixOpcode.GamerUnitArrInfo)]
    public class GamerUnitArrInfo : pb::IMessage
    {
      private static readonly pb::MessageParser<GamerUnitArrInfo> _parser = new pb::MessageParser<GamerUnitArrInfo>(() => (GamerUnitArrInfo)MessagePool.Instance.Fetch(typeof(GamerUnitArrInfo)));
      public static pb::MessageParser<GamerUnitArrInfo> Parser { get { return _parser; } }

      /// <summary>
      /// Tag 26 is field 3 with wire type 2. Each GamerUnitInfo is written as a length-prefixed
      /// nested message and decoded by GamerUnitInfo.Parser, so every entry comes from the pool.
      /// </summary>
      private static readonly pb::FieldCodec<GamerUnitInfo> _repeated_unitInfoArr_codec = pb::FieldCodec.ForMessage(26, GamerUnitInfo.Parser);

      private long gamerId_;
      private int seatIndex_;
      private pbc::RepeatedField<GamerUnitInfo> unitInfoArr_ = new pbc::RepeatedField<GamerUnitInfo>();

      public long GamerId
      {
        get { return gamerId_; }
        set
        {
          gamerId_ = value;
        }
      }
      public int SeatIndex
      {
        get { return seatIndex_; }
        set
        {
          seatIndex_ = value;
        }
      }
      public pbc::RepeatedField<GamerUnitInfo> UnitInfoArr
      {
        get { return unitInfoArr_; }
        set
        {
          unitInfoArr_ = value;
        }
      }

      public void WriteTo(pb::CodedOutputStream output)
      {
        if (GamerId != 0L)
        {
          output.WriteRawTag(8);
          output.WriteInt64(GamerId);
        }
        if (SeatIndex != 0)
        {
          output.WriteRawTag(16);
          output.WriteInt32(SeatIndex);
        }
        // The units follow the two scalars, each under tag 26. An empty list adds nothing.
        this.unitInfoArr_.WriteTo(output, _repeated_unitInfoArr_codec);
      }

      public int CalculateSize()
      {
        int size = 0;
        if (GamerId != 0L)
        {
          size += 1 + pb::CodedOutputStream.ComputeInt64Size(GamerId);
        }
        if (SeatIndex != 0)
        {
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(SeatIndex);
        }
        // The list size adds, for each unit, one tag byte, the length prefix and that unit's own
        // CalculateSize result.
        size += unitInfoArr_.CalculateSize(_repeated_unitInfoArr_codec);
        return size;
      }

      public void MergeFrom(pb::CodedInputStream input)
      {
        GamerId = 0L;
        SeatIndex = 0;

        // Units from a previous decode are handed back to MessagePool before Clear; otherwise they
        // would be dropped without returning to the pool.
        for (int i=0 ;i< unitInfoArr_.Count; i++)
        {
          MessagePool.Instance.Recycle(unitInfoArr_[i]);
        }
        
        unitInfoArr_.Clear();

        uint num;
        while ((num = input.ReadTag()) != 0U)
        {
          switch (num)
          {
            default:
              input.SkipLastField();
              break;
            case 8:
              {
                GamerId = input.ReadInt64();
                break;
              }
            case 16: {
              SeatIndex = input.ReadInt32();
              break;
            }
            case 26:
              // Each occurrence of tag 26 appends one decoded unit, so units spread across the
              // input all end up in the list in arrival order.
              unitInfoArr_.AddEntriesFrom(input, _repeated_unitInfoArr_codec);
              break;
          }
        }
      }
    }


    [Message(HotfixOpcode.Actor_GamerUnitInitInfo_Ntt)]
    public class Actor_GamerUnitInitInfo_Ntt : pb::IMessage, IActorMessage
    {
      private static readonly pb::MessageParser<Actor_GamerUnitInitInfo_Ntt> _parser = new pb::MessageParser<Actor_GamerUnitInitInfo_Ntt>(() => (Actor_GamerUnitInitInfo_Ntt)MessagePool.Instance.Fetch(typeof(Actor_GamerUnitInitInfo_Ntt)));
      public static pb::MessageParser<Actor_GamerUnitInitInfo_Ntt> Parser { get { return _parser; } }

      /// <summary>
      /// Tag 738 is field 92 with wire type 2, written as the two bytes 226,5. Each group is a
      /// nested message parsed with GamerUnitArrInfo.Parser.
      /// </summary>
      private static readonly pb::FieldCodec<GamerUnitArrInfo> _repeated_gamerUnitArrInfoArr_codec = pb::FieldCodec.ForMessage(738, GamerUnitArrInfo.Parser);

      private pbc::RepeatedField<GamerUnitArrInfo> gamerUnitArrInfoArr_ = new pbc::RepeatedField<GamerUnitArrInfo>();

      public int RpcId { get; set; }
    
      public long ActorId { get; set; }

      /// <summary>
      /// 游戏单元信息数组
      /// </summary>
      public pbc::RepeatedField<GamerUnitArrInfo> GamerUnitArrInfoArr
      {
        get { return gamerUnitArrInfoArr_; }
        set
        {
          gamerUnitArrInfoArr_ = value;
        }
      }

      /// <summary>
      /// RpcId and ActorId use the two-byte tags 720 and 728 (bytes 208,5 and 216,5). The groups
      /// come after them, each under tag 738.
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
        this.gamerUnitArrInfoArr_.WriteTo(output, _repeated_gamerUnitArrInfoArr_codec);
      }

      public int CalculateSize() {
        int size = 0;
        if (RpcId != 0) {
          size += 2 + pb::CodedOutputStream.ComputeInt32Size(RpcId);
        }
        if (ActorId != 0L) {
          size += 2 + pb::CodedOutputStream.ComputeInt64Size(ActorId);
        }
        // This counts, for each group, two tag bytes, the length prefix and the group's
        // CalculateSize result, which in turn includes its units.
        size += gamerUnitArrInfoArr_.CalculateSize(_repeated_gamerUnitArrInfoArr_codec);
        return size;
      }

      public void MergeFrom(pb::CodedInputStream input) 
      {
        RpcId = 0;
        ActorId = 0L;

        // Groups from a previous decode go back to MessagePool before Clear, just as the units do
        // one level down.
        for (int i=0 ;i< gamerUnitArrInfoArr_.Count; i++)
        {
          MessagePool.Instance.Recycle(gamerUnitArrInfoArr_[i]);
        }
        
        gamerUnitArrInfoArr_.Clear();
        uint num;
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
            // Each tag 738 appends one group. Decoding that group runs GamerUnitArrInfo.MergeFrom,
            // which in turn fills its unit list.
            case 738: {
              gamerUnitArrInfoArr_.AddEntriesFrom(input, _repeated_gamerUnitArrInfoArr_codec);
              break;
            }
          }
        }
      }
    }
}
