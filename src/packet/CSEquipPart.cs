/*
 * Protobuf-net message with one required uint, UID, in varint field 1. It has the same layout as
 * CSDecPart.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSEquipPart")]
	public partial class CSEquipPart : IExtensible
	{
		private uint _UID;
		[ProtoMember(1, IsRequired = true, Name=@"UID", DataFormat = DataFormat.TwosComplement)]
		public uint UID
		{
			get { return _UID; }
			set { _UID = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
