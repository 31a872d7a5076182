using System;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// Server heartbeat; the client answers with CSHeartbeatBack.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCHeartbeat")]
	public partial class SCHeartbeat : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
