/*
 * Protobuf-net message without fields, so a serialised instance is empty except for any kept
 * unknown fields.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSCommandUp")]
	public partial class CSCommandUp : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
