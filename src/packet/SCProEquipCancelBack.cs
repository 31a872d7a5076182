/*
 * Returns a Code together with an Idx as a protobuf-net message. The field numbers 1 and 2, not
 * the property order, tie each value to its slot on the wire.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"SCProEquipCancelBack")]
	public partial class SCProEquipCancelBack : IExtensible
	{
		private uint _Code;
		private uint _Idx;
		[ProtoMember(1, IsRequired = true, Name=@"Code", DataFormat = DataFormat.TwosComplement)]
		public uint Code
		{
			get { return _Code; }
			set { _Code = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"Idx", DataFormat = DataFormat.TwosComplement)]
		public uint Idx
		{
			get { return _Idx; }
			set { _Idx = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
