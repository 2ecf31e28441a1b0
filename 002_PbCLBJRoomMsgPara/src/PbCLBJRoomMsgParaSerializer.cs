using System;
using System.Reflection;
using ProtoBuf;
using ProtoBuf.Meta;

/// <summary>
/// Serializer for the classical room's messages (namespace PbCLBJRoomMsgPara). The part ships no
/// precompiled Write/Read pairs, so each key is handed to protobuf-net's runtime model built from
/// the contract attributes; nested messages come back here through the writer's and reader's model
/// with the runtime model's keys.
/// </summary>
public sealed class PbCLBJRoomMsgParaSerializer : TypeModel
{
	static readonly RuntimeTypeModel runtime = TypeModel.Create();
	static readonly Func<Type, int> getKey = Bind<Func<Type, int>>("GetKeyImpl", typeof(Type));
	static readonly Action<int, object, ProtoWriter> write = Bind<Action<int, object, ProtoWriter>>("Serialize", typeof(int), typeof(object), typeof(ProtoWriter));
	static readonly Func<int, object, ProtoReader, object> read = Bind<Func<int, object, ProtoReader, object>>("Deserialize", typeof(int), typeof(object), typeof(ProtoReader));

	// The runtime model's key-based members are protected, so they are bound once by reflection.
	static T Bind<T>(string name, params Type[] args) where T : Delegate
	{
		return (T)typeof(RuntimeTypeModel).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic, null, args, null).CreateDelegate(typeof(T), runtime);
	}

	/// <summary>Only this part's contract types have a key; any other type gives -1.</summary>
	protected override int GetKeyImpl(Type type)
	{
		return type.Assembly == typeof(PbCLBJRoomMsgPara.BJRoomReqProtocol).Assembly ? getKey(type) : -1;
	}

	protected override void Serialize(int key, object value, ProtoWriter dest)
	{
		write(key, value, dest);
	}

	protected override object Deserialize(int key, object value, ProtoReader source)
	{
		return read(key, value, source);
	}
}
