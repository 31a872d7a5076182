/*
 * Field-less protobuf-net message: its encoding is empty unless unknown fields were kept in its
 * extension object.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSBuyEnergy")]
	public partial class CSBuyEnergy : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
