/*
 * Returns a Code, a TankID and a Count as three required uint varints, numbered 1 to 3, in a
 * protobuf-net message. This class does not check any of them.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"SCRepairTroopsBack")]
	public partial class SCRepairTroopsBack : IExtensible
	{
		private uint _Code;
		private uint _TankID;
		/// <summary>
		/// Count is unsigned, so it cannot be negative; a value such as 1000 takes two varint
		/// bytes.
		/// </summary>
		private uint _Count;
		[ProtoMember(1, IsRequired = true, Name=@"Code", DataFormat = DataFormat.TwosComplement)]
		public uint Code
		{
			get { return _Code; }
			set { _Code = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"TankID", DataFormat = DataFormat.TwosComplement)]
		public uint TankID
		{
			get { return _TankID; }
			set { _TankID = value; }
		}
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
