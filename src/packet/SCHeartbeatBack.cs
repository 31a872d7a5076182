using System;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// Reply to the client heartbeat CSHeartbeat.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCHeartbeatBack")]
	public partial class SCHeartbeatBack : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
