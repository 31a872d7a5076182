/*
 * Has no fields and encodes to no bytes of its own, so receiving the message type is the whole
 * signal.
 */
using System;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// The server closes the connection.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCDisconnect")]
	public partial class SCDisconnect : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
