using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using ProtoBuf;
using ProtoBuf.Meta;
using Xunit;
using CR = PbCRBJRoomMsgPara;
using CL = PbCLBJRoomMsgPara;
using BJ = PbBJRoomMsgPara;
using Hall = PbHallMsgPara;

// The four message families (001-006) as the client uses them: `new XSerializer()`,
// `Serialize(stream, obj)` and `Deserialize(stream, null, type)`.
public class MessagePartsTests
{
	static byte[] Encode(TypeModel model, object obj)
	{
		var ms = new MemoryStream();
		model.Serialize(ms, obj);
		return ms.ToArray();
	}

	static object Decode(TypeModel model, byte[] bytes, Type type)
	{
		return model.Deserialize(new MemoryStream(bytes), null, type);
	}

	// Every contract member set to a non-default value: ints, longs, bools, strings, bytes, the
	// highest named enum value, nested messages and two-element lists, six levels deep.
	static object Fill(Type type, int depth = 0)
	{
		object obj = Activator.CreateInstance(type);
		int n = 1;
		foreach (PropertyInfo p in type.GetProperties().Where(p => p.IsDefined(typeof(ProtoMemberAttribute))))
		{
			n++;
			Type pt = p.PropertyType;
			if (pt.IsGenericType)
			{
				Type item = pt.GetGenericArguments()[0];
				if (!item.IsClass || depth < 5)
					for (int i = 0; i < 2; i++) ((IList)p.GetValue(obj)).Add(Value(item, n + i, depth));
			}
			else if (p.CanWrite && Value(pt, n, depth) is object v)
				p.SetValue(obj, v);
		}
		return obj;
	}

	static object Value(Type t, int n, int depth)
	{
		if (t == typeof(int)) return n * 300;
		if (t == typeof(long)) return ((long)n << 33) + 1;
		if (t == typeof(bool)) return true;
		if (t == typeof(string)) return "s" + n;
		if (t == typeof(byte[])) return new byte[] { (byte)n, 0, 255 };
		if (t.IsEnum) { Array names = Enum.GetValues(t); return names.GetValue(names.Length - 1); }
		return depth < 6 ? Fill(t, depth + 1) : null;
	}

	static Type[] Messages(Type inPart)
	{
		return inPart.Assembly.GetTypes().Where(t => t.IsDefined(typeof(ProtoContractAttribute)) && t.IsClass).OrderBy(t => t.Name).ToArray();
	}

	// Each filled message encodes to the bytes protobuf-net's own model writes for the same
	// contract, and those bytes decode to a message that encodes the same again.
	static void AssertMatchesRuntime(TypeModel model, params Type[] types)
	{
		TypeModel runtime = RuntimeTypeModel.Create();
		foreach (Type t in types)
		{
			object obj = Fill(t);
			byte[] expected = Encode(runtime, obj);
			Assert.True(expected.SequenceEqual(Encode(model, obj)), t.Name);
			Assert.True(expected.SequenceEqual(Encode(runtime, Decode(model, expected, t))), t.Name);
		}
	}

	// Job: 004's precompiled crazy-room serializer writes what protobuf-net's own model writes for
	// 003's contracts, for every message (BJRoomReqProtocol, BJRoomRespProtocol with game_notify
	// details, and all they nest), and reads those bytes back to the same values.
	[Fact]
	public void CrazyRoomSerializerMatchesRuntimeModel()
	{
		TypeModel crazy = new PbCRBJRoomMsgParaSerializer();
		TypeModel runtime = RuntimeTypeModel.Create();
		Type[] types = Messages(typeof(CR.BJRoomReqProtocol));
		Assert.Equal(46, types.Length);
		AssertMatchesRuntime(crazy, types);
		foreach (Type e in typeof(CR.BJ_GAME_STATE).Assembly.GetTypes().Where(t => t.IsEnum))
			foreach (object v in Enum.GetValues(e))
			{
				byte[] expected = Encode(runtime, v);
				Assert.True(expected.SequenceEqual(Encode(crazy, v)), e.Name + "." + v);
				Assert.Equal(v, Decode(crazy, expected, e));
			}
		var resp = (CR.BJRoomRespProtocol)Decode(crazy, Encode(runtime, Fill(typeof(CR.BJRoomRespProtocol))), typeof(CR.BJRoomRespProtocol));
		Assert.Equal(CR.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_MSG_ON_TABLE, resp.room_resp_data.game_notify.notify_type);
		Assert.Equal(CR.BJ_GAME_STATE.BJ_GAME_SETTLE, resp.room_resp_data.game_notify.detail_data.game_start_data.table_data.status);
	}

	// Job: 006's hall serializer for 005's seven messages.
	[Fact]
	public void HallSerializerMatchesRuntimeModel()
	{
		TypeModel hall = new PbHallMsgParaSerializer();
		Type[] types = Messages(typeof(Hall.ReqParaLoginHall));
		Assert.Equal(7, types.Length);
		AssertMatchesRuntime(hall, types);
		var beat = new Hall.RespParaHeartBeat { server_time = (1L << 40) + 5 };
		Assert.Equal((1L << 40) + 5, ((Hall.RespParaHeartBeat)Decode(hall, Encode(hall, beat), typeof(Hall.RespParaHeartBeat))).server_time);
	}

	// Job: the classical room's request and reply through PbCLBJRoomMsgParaSerializer, including
	// the nested game_notify.detail_data.bet_end_data.players_thirteen_res list.
	[Fact]
	public void ClassicalRoomSerializerRoundTrips()
	{
		TypeModel classical = new PbCLBJRoomMsgParaSerializer();
		AssertMatchesRuntime(classical, typeof(CL.BJRoomReqProtocol), typeof(CL.BJRoomRespProtocol));
		var resp = (CL.BJRoomRespProtocol)Decode(classical, Encode(classical, Fill(typeof(CL.BJRoomRespProtocol))), typeof(CL.BJRoomRespProtocol));
		var res = resp.room_resp_data.game_notify.detail_data.bet_end_data.players_thirteen_res;
		Assert.Equal(2, res.Count);
		Assert.NotEqual(0L, res[1].money);
	}

	// Job: the normal room's request and reply through PbBJRoomMsgParaSerializer, including the
	// game-end results with the revealed hidden card; the state names the views compare keep the
	// phase order.
	[Fact]
	public void NormalRoomSerializerRoundTrips()
	{
		TypeModel normal = new PbBJRoomMsgParaSerializer();
		AssertMatchesRuntime(normal, typeof(BJ.BJRoomReqProtocol), typeof(BJ.BJRoomRespProtocol));
		var sent = new BJ.BJRoomRespProtocol { cmd = (int)BJ.BJ_INTER_MSGID.BJ_MSGID_BJSVR_GAME_NOTIFY, room_resp_data = new BJ.BJRoomRespMsg {
			game_notify = new BJ.BJNotifyGameNotify { notify_type = BJ.BJ_GAME_NOTIFY.BJ_GAME_NOTIFY_GAME_END, detail_data = new BJ.BJNotifyGameNotifyDetail {
				game_end_data = new BJ.BJNotifyParaGameEnd() } } } };
		sent.room_resp_data.game_notify.detail_data.game_end_data.players_res.Add(new BJ.CBJPlayerResInfo { uid = 7, money = -300, exp = 12, hidden_card = 51 });
		var got = (BJ.BJRoomRespProtocol)Decode(normal, Encode(normal, sent), typeof(BJ.BJRoomRespProtocol));
		BJ.CBJPlayerResInfo r = got.room_resp_data.game_notify.detail_data.game_end_data.players_res.Single();
		Assert.Equal((7, -300, 12, 51), (r.uid, r.money, r.exp, r.hidden_card));

		var order = new[] { BJ.BJ_GAME_STATE.BJ_GAME_WAIT, BJ.BJ_GAME_STATE.BJ_GAME_PRE, BJ.BJ_GAME_STATE.BJ_GAME_UNBAKING, BJ.BJ_GAME_STATE.BJ_GAME_BET,
			BJ.BJ_GAME_STATE.BJ_GAME_CARD, BJ.BJ_GAME_STATE.BJ_GAME_DRAW, BJ.BJ_GAME_STATE.BJ_GAME_TALLY };
		Assert.Equal(Enumerable.Range(0, 7), order.Select(s => (int)s));
	}

	public static TheoryData<TypeModel, Type> TableDataModels => new TheoryData<TypeModel, Type> {
		{ new PbCRBJRoomMsgParaSerializer(), typeof(CR.CBJTableData) },
		{ new PbCLBJRoomMsgParaSerializer(), typeof(CL.CBJTableData) },
		{ new PbBJRoomMsgParaSerializer(), typeof(BJ.CBJTableData) },
		{ new PbHallMsgParaSerializer(), typeof(Hall.RespParaLoginHall) },
	};

	// Zero, false, "" and null fields are not written, so a fresh message encodes to nothing; an
	// empty payload still yields an object with every field at its default.
	[Theory, MemberData(nameof(TableDataModels))]
	public void DefaultFieldsAreNotWrittenAndReadBackAsDefaults(TypeModel model, Type type)
	{
		Assert.Empty(Encode(model, Activator.CreateInstance(type)));
		object read = Decode(model, new byte[0], type);
		Assert.NotNull(read);
		Assert.Empty(Encode(RuntimeTypeModel.Create(), read));
	}

	// A field this side does not know (number 99) is kept through a decode and written back.
	[Theory, MemberData(nameof(TableDataModels))]
	public void UnknownFieldsSurviveDecodeAndEncode(TypeModel model, Type type)
	{
		byte[] known = Encode(model, Fill(type));
		byte[] withUnknown = known.Concat(new byte[] { 0x98, 0x06, 0x05 }).ToArray();
		Assert.Equal(withUnknown, Encode(model, Decode(model, withUnknown, type)));
	}

	// 004 maps enum values by name: a table status with no name (2) fails both when it is written
	// and when it arrives.
	[Fact]
	public void CrazyRoomRejectsUnnamedEnumValue()
	{
		TypeModel crazy = new PbCRBJRoomMsgParaSerializer();
		Assert.Throws<ProtoException>(() => Encode(crazy, new CR.CBJTableData { status = (CR.BJ_GAME_STATE)2 }));
		Assert.Throws<ProtoException>(() => Decode(crazy, new byte[] { 0x20, 0x02 }, typeof(CR.CBJTableData)));
		Assert.Equal(CR.BJ_GAME_STATE.BJ_GAME_SETTLE, ((CR.CBJTableData)Decode(crazy, new byte[] { 0x20, 0x06 }, typeof(CR.CBJTableData))).status);
	}
}
