/*
 * Empty protobuf-net contract; a freshly built instance encodes to a zero-length body, the
 * smallest message possible.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSHeartbeat")]
	public partial class CSHeartbeat : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
