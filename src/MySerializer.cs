using System;
using System.IO;
using ProtoBuf.Meta;

/// <summary>
/// Writes and reads profiles through protobuf-net's runtime model.
/// </summary>
public class MySerializer
{
	public void Serialize (Stream dest, object value)
	{
		RuntimeTypeModel.Default.Serialize (dest, value);
	}

	public object Deserialize (Stream source, object value, Type type)
	{
		return RuntimeTypeModel.Default.Deserialize (source, value, type);
	}
}
