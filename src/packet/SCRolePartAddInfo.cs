using System;
using System.Collections.Generic;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// Login snapshot of the part bonuses per tank type.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCRolePartAddInfo")]
	public partial class SCRolePartAddInfo : IExtensible
	{
		private readonly List<Addition> _Adds = new List<Addition>();
		[ProtoMember(1, Name=@"Adds", DataFormat = DataFormat.Default)]
		public List<Addition> Adds
		{
			get { return _Adds; }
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
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
