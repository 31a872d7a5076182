/*
 * Protobuf-net message that adds an ItemID and a Count to the CellID and Index pair of
 * CSBuildingUpQuicken. All four are required uint varints in fields 1 to 4.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSBuildingUpQuickenByItem")]
	public partial class CSBuildingUpQuickenByItem : IExtensible
	{
		private uint _CellID;
		private uint _Index;
		private uint _ItemID;
		private uint _Count;
		[ProtoMember(1, IsRequired = true, Name=@"CellID", DataFormat = DataFormat.TwosComplement)]
		public uint CellID
		{
			get { return _CellID; }
			set { _CellID = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"Index", DataFormat = DataFormat.TwosComplement)]
		public uint Index
		{
			get { return _Index; }
			set { _Index = value; }
		}
		/// <summary>
		/// ItemID is field 3. Values of 128 or more take two or more varint bytes.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name=@"ItemID", DataFormat = DataFormat.TwosComplement)]
		public uint ItemID
		{
			get { return _ItemID; }
			set { _ItemID = value; }
		}
		/// <summary>
		/// Worked example: Count = 3 encodes as tag byte 0x20 (field 4, varint) followed by 0x03.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name=@"Count", DataFormat = DataFormat.TwosComplement)]
		public uint Count
		{
			get { return _Count; }
			set { _Count = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
