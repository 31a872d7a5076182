/*
 * Protobuf-net message with no fields. Encoding it yields no bytes beyond any unknown fields kept
 * while decoding.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSGetBaseData")]
	public partial class CSGetBaseData : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
