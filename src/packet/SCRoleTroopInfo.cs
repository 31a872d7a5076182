using System;
using System.Collections.Generic;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// Login snapshot of the role's tanks and their attribute bonuses.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCRoleTroopInfo")]
	public partial class SCRoleTroopInfo : IExtensible
	{
		private readonly List<Addition> _Adds = new List<Addition>();
		private readonly List<Troop> _Troops = new List<Troop>();
		[ProtoMember(1, Name=@"Adds", DataFormat = DataFormat.Default)]
		public List<Addition> Adds
		{
			get { return _Adds; }
		}
		[ProtoMember(2, Name=@"Troops", DataFormat = DataFormat.Default)]
		public List<Troop> Troops
		{
			get { return _Troops; }
		}
		/// <summary>
		/// The attribute bonuses of one tank type.
		/// </summary>
		[global::System.Serializable, ProtoContract(Name=@"Addition")]
		public partial class Addition : IExtensible
		{
			private uint _TType;
			private float _AttrHp;
			private float _AttrAttack;
			private float _AttrHit;
			private float _AttrDodge;
			private float _AttrCrit;
			private float _AttrArmour;
			private float _AttrProtect;
			private float _AttrBreak;
			[ProtoMember(1, IsRequired = true, Name=@"TType", DataFormat = DataFormat.TwosComplement)]
			public uint TType
			{
				get { return _TType; }
				set { _TType = value; }
			}
			[ProtoMember(2, IsRequired = true, Name=@"AttrHp", DataFormat = DataFormat.FixedSize)]
			public float AttrHp
			{
				get { return _AttrHp; }
				set { _AttrHp = value; }
			}
			[ProtoMember(3, IsRequired = true, Name=@"AttrAttack", DataFormat = DataFormat.FixedSize)]
			public float AttrAttack
			{
				get { return _AttrAttack; }
				set { _AttrAttack = value; }
			}
			[ProtoMember(4, IsRequired = true, Name=@"AttrHit", DataFormat = DataFormat.FixedSize)]
			public float AttrHit
			{
				get { return _AttrHit; }
				set { _AttrHit = value; }
			}
			[ProtoMember(5, IsRequired = true, Name=@"AttrDodge", DataFormat = DataFormat.FixedSize)]
			public float AttrDodge
			{
				get { return _AttrDodge; }
				set { _AttrDodge = value; }
			}
			[ProtoMember(6, IsRequired = true, Name=@"AttrCrit", DataFormat = DataFormat.FixedSize)]
			public float AttrCrit
			{
				get { return _AttrCrit; }
				set { _AttrCrit = value; }
			}
			[ProtoMember(7, IsRequired = true, Name=@"AttrArmour", DataFormat = DataFormat.FixedSize)]
			public float AttrArmour
			{
				get { return _AttrArmour; }
				set { _AttrArmour = value; }
			}
			[ProtoMember(8, IsRequired = true, Name=@"AttrProtect", DataFormat = DataFormat.FixedSize)]
			public float AttrProtect
			{
				get { return _AttrProtect; }
				set { _AttrProtect = value; }
			}
			[ProtoMember(9, IsRequired = true, Name=@"AttrBreak", DataFormat = DataFormat.FixedSize)]
			public float AttrBreak
			{
				get { return _AttrBreak; }
				set { _AttrBreak = value; }
			}
			private IExtension extensionObject;

			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
		/// <summary>
		/// A tank stack; Type is the packet.SCTroopChange.TroopType number.
		/// </summary>
		[global::System.Serializable, ProtoContract(Name=@"Troop")]
		public partial class Troop : IExtensible
		{
			private uint _Type;
			private uint _ID;
			private uint _Count;
			private uint _Pos;
			[ProtoMember(1, IsRequired = true, Name=@"Type", DataFormat = DataFormat.TwosComplement)]
			public uint Type
			{
				get { return _Type; }
				set { _Type = value; }
			}
			[ProtoMember(2, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
			public uint ID
			{
				get { return _ID; }
				set { _ID = value; }
			}
			[ProtoMember(3, IsRequired = true, Name=@"Count", DataFormat = DataFormat.TwosComplement)]
			public uint Count
			{
				get { return _Count; }
				set { _Count = value; }
			}
			[ProtoMember(4, IsRequired = true, Name=@"Pos", DataFormat = DataFormat.TwosComplement)]
			public uint Pos
			{
				get { return _Pos; }
				set { _Pos = value; }
			}
			private IExtension extensionObject;

			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
