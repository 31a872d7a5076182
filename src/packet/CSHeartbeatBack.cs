/*
 * Has no serialized members; its only state is extensionObject, which protobuf-net fills with
 * fields it cannot map.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSHeartbeatBack")]
	public partial class CSHeartbeatBack : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
