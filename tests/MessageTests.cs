/*
 * Round-trips generated protobuf messages. Each test fills a message, encodes it with Encode,
 * decodes it with MergeFrom or the type's Parser, and compares it field by field. Encode also
 * checks that the bytes written equal CalculateSize, so each message's size and write code must
 * agree. The cases cover nested repeated messages, unset fields, packed repeated scalars and a
 * response's error fields.
 */
using System.IO;
using System.Linq;
using Google.Protobuf;
using Xunit;

namespace ETHotfix.Tests
{
    // Network messages: each message encodes and decodes back through its own WriteTo/MergeFrom.
    public class MessageTests
    {
        private static byte[] Encode(IMessage message)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                // CodedOutputStream buffers its writes. Flush pushes them into the memory stream
                // before ToArray; without it the array comes out short and the size check fails.
                CodedOutputStream output = new CodedOutputStream(stream);
                message.WriteTo(output);
                output.Flush();
                byte[] bytes = stream.ToArray();
                Assert.Equal(message.CalculateSize(), bytes.Length);
                return bytes;
            }
        }

        [Fact]
        public void UnitInitInfo_WithNestedRepeatedUnits_RoundTrips()
        {
            // 1L << 40 needs more than 32 bits, so ActorId comes back intact only through a 64-bit
            // field.
            Actor_GamerUnitInitInfo_Ntt sent = new Actor_GamerUnitInitInfo_Ntt { RpcId = 7, ActorId = 1L << 40 };
            for (int seat = 0; seat < 2; seat++)
            {
                GamerUnitArrInfo gamer = new GamerUnitArrInfo { GamerId = 100 + seat, SeatIndex = seat };
                gamer.UnitInfoArr.Add(new GamerUnitInfo { UnitId = 1001, UnitModelName = "Hero_" + seat, SeatIndex = seat, PosX = 1.5f, PosY = -2.25f, RotY = 90f });
                // The second unit sets only some fields and uses a non-ASCII model name, which
                // must decode to the same string.
                gamer.UnitInfoArr.Add(new GamerUnitInfo { UnitId = 5001, UnitModelName = "怪物", PosX = 3f });
                sent.GamerUnitArrInfoArr.Add(gamer);
            }

            Actor_GamerUnitInitInfo_Ntt received = new Actor_GamerUnitInitInfo_Ntt();
            received.MergeFrom(new CodedInputStream(Encode(sent)));

            Assert.Equal(7, received.RpcId);
            Assert.Equal(1L << 40, received.ActorId);
            Assert.Equal(2, received.GamerUnitArrInfoArr.Count);
            for (int seat = 0; seat < 2; seat++)
            {
                GamerUnitArrInfo gamer = received.GamerUnitArrInfoArr[seat];
                Assert.Equal(100 + seat, gamer.GamerId);
                Assert.Equal(seat, gamer.SeatIndex);
                Assert.Equal(new[] { 1001L, 5001L }, gamer.UnitInfoArr.Select(u => u.UnitId));
                GamerUnitInfo hero = gamer.UnitInfoArr[0];
                Assert.Equal("Hero_" + seat, hero.UnitModelName);
                Assert.Equal(seat, hero.SeatIndex);
                Assert.Equal((1.5f, -2.25f, 90f), (hero.PosX, hero.PosY, hero.RotY));
                Assert.Equal("怪物", gamer.UnitInfoArr[1].UnitModelName);
                Assert.Equal(3f, gamer.UnitInfoArr[1].PosX);
            }
        }

        [Fact]
        public void AddAndRunSkill_WithSkillResInfos_RoundTripsThroughParser()
        {
            Actor_AddAndRunSkillToUnit sent = new Actor_AddAndRunSkillToUnit { ActorId = 42 };
            sent.ResInfoArr.Add(new SkillResInfo { UnitId = 1001, SkillId = 2003, SkillName = "HitDizzy" });
            // Only SkillId is set, so UnitId and SkillName must decode to 0 and the empty string,
            // as the tuple below expects.
            sent.ResInfoArr.Add(new SkillResInfo { SkillId = 2010 });

            Actor_AddAndRunSkillToUnit received = Actor_AddAndRunSkillToUnit.Parser.ParseFrom(Encode(sent));

            Assert.Equal(42, received.ActorId);
            Assert.Equal(new[] { (1001L, 2003, "HitDizzy"), (0L, 2010, "") }, received.ResInfoArr.Select(s => (s.UnitId, s.SkillId, s.SkillName)));
        }

        [Fact]
        public void ChooseSkillStage_PackedRepeatedScalars_RoundTrip()
        {
            Actor_ChooseSkillStage_Ntt sent = new Actor_ChooseSkillStage_Ntt { ChooseTime = 30, AddGoldCount = 5, ActorId = 9 };
            sent.SkillRootIdList.Add(1L);
            // 300000000000 lies outside the int range, and -1 is a negative varint; both must
            // survive packed encoding.
            sent.SkillRootIdList.Add(300000000000L);
            sent.ResType.Add(-1);
            sent.ResType.Add(2);

            Actor_ChooseSkillStage_Ntt received = Actor_ChooseSkillStage_Ntt.Parser.ParseFrom(Encode(sent));

            Assert.Equal(new[] { 1L, 300000000000L }, received.SkillRootIdList);
            Assert.Equal(new[] { -1, 2 }, received.ResType);
            Assert.Equal((30, 5, 9L), (received.ChooseTime, received.AddGoldCount, received.ActorId));
        }

        [Fact]
        public void ModuleResponse_RoundTrips()
        {
            // RpcId, Error and Message are the response fields, and Success is checked alongside
            // them.
            Actor_ReleaseTranslateDoorResResponse sent = new Actor_ReleaseTranslateDoorResResponse { RpcId = 3, Error = 200102, Message = "door busy", Success = true };

            Actor_ReleaseTranslateDoorResResponse received = Actor_ReleaseTranslateDoorResResponse.Parser.ParseFrom(Encode(sent));

            Assert.Equal((3, 200102, "door busy", true), (received.RpcId, received.Error, received.Message, received.Success));
        }
    }
}
