/*
 * Has no fields, so it encodes to no bytes of its own. The arrival of the message type is its
 * whole content.
 */
using System;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// The daily counters were reset.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCDailyReset")]
	public partial class SCDailyReset : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
