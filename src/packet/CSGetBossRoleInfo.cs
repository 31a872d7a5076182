/*
 * Empty protobuf-net message: with no declared members, its wire form holds only the fields
 * preserved in extensionObject.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSGetBossRoleInfo")]
	public partial class CSGetBossRoleInfo : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
