/*
 * TankID as unsigned varint field 1 and a signed Count as field 2; a Count of -1 takes ten bytes,
 * while a positive Count below 128 takes one.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"GMTroopChange")]
	public partial class GMTroopChange : IExtensible
	{
		private uint _TankID;
		private int _Count;
		[ProtoMember(1, IsRequired = true, Name=@"TankID", DataFormat = DataFormat.TwosComplement)]
		public uint TankID
		{
			get { return _TankID; }
			set { _TankID = value; }
		}
		/// <summary>
		/// Count is an int, unlike TankID, so it admits negative values.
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
