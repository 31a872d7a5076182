/*
 * Protobuf-net message with one required uint, ID, in varint field 1. With ID = 1 it encodes as
 * the two bytes 08 01.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSDecorate")]
	public partial class CSDecorate : IExtensible
	{
		private uint _ID;
		[ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
		public uint ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
