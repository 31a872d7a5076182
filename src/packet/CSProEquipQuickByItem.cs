/*
 * Three required unsigned varints, Idx as field 1, ItemID as field 2 and Count as field 3, all
 * written even when zero.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSProEquipQuickByItem")]
	public partial class CSProEquipQuickByItem : IExtensible
	{
		private uint _Idx;
		private uint _ItemID;
		private uint _Count;
		[ProtoMember(1, IsRequired = true, Name=@"Idx", DataFormat = DataFormat.TwosComplement)]
		public uint Idx
		{
			get { return _Idx; }
			set { _Idx = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"ItemID", DataFormat = DataFormat.TwosComplement)]
		public uint ItemID
		{
			get { return _ItemID; }
			set { _ItemID = value; }
		}
		/// <summary>
		/// Count sits under tag 18; Idx 1, ItemID 2 and Count 5 encode as 08 01 10 02 18 05.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name=@"Count", DataFormat = DataFormat.TwosComplement)]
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
