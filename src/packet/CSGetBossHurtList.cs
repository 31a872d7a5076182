/*
 * Field-less protobuf-net contract; it encodes as an empty body unless unknown fields were kept
 * from a read.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSGetBossHurtList")]
	public partial class CSGetBossHurtList : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
