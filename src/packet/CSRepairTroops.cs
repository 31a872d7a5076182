/*
 * Requests repair of Count units for TankID, with Type choosing Gold or Crys as the payment.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSRepairTroops")]
	public partial class CSRepairTroops : IExtensible
	{
		/// <summary>
		/// All three fields are required and encoded as varints.
		/// </summary>
		private uint _TankID;
		private uint _Count;
		private RepairType _Type;
		[ProtoMember(1, IsRequired = true, Name=@"TankID", DataFormat = DataFormat.TwosComplement)]
		public uint TankID
		{
			get { return _TankID; }
			set { _TankID = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"Count", DataFormat = DataFormat.TwosComplement)]
		public uint Count
		{
			get { return _Count; }
			set { _Count = value; }
		}
		[ProtoMember(3, IsRequired = true, Name=@"Type", DataFormat = DataFormat.TwosComplement)]
		public RepairType Type
		{
			get { return _Type; }
			set { _Type = value; }
		}
		/// <summary>
		/// RepairType has no member with value 0, yet a new instance holds 0 in Type; set Type to
		/// Gold or Crys before sending, because the required field is always written.
		/// </summary>
		[global::System.Serializable, ProtoContract(Name=@"RepairType")]
		public enum RepairType
		{
			
			[ProtoEnum(Name=@"Gold", Value=1)]
			Gold = 1,
			
			[ProtoEnum(Name=@"Crys", Value=2)]
			Crys = 2
		}
			
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
