/*
 * No members to serialize; an instance carries only the unknown fields protobuf-net kept in
 * extensionObject.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSSeeSelfLegion")]
	public partial class CSSeeSelfLegion : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
