/*
 * A request with no fields: sending the message type alone is the request, and only unknown tags
 * are kept.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSRefSupplyLine")]
	public partial class CSRefSupplyLine : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
