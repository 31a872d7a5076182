/*
 * Protobuf-net message with no fields. It encodes to zero bytes, apart from any unknown fields
 * kept from decoding.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSBuyBuildingPos")]
	public partial class CSBuyBuildingPos : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
