/*
 * ItemID as unsigned varint field 1 and a signed Count as field 2; Count uses TwosComplement, so
 * each negative value encodes as ten bytes.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"GMItemChange")]
	public partial class GMItemChange : IExtensible
	{
		private uint _ItemID;
		private int _Count;
		[ProtoMember(1, IsRequired = true, Name=@"ItemID", DataFormat = DataFormat.TwosComplement)]
		public uint ItemID
		{
			get { return _ItemID; }
			set { _ItemID = value; }
		}
		/// <summary>
		/// A Count of -1 becomes tag 10 followed by nine FF bytes and then 01.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name=@"Count", DataFormat = DataFormat.TwosComplement)]
		public int Count
		{
			get { return _Count; }
			set { _Count = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
