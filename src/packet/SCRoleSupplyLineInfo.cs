/*
 * Combines one required unsigned count with a repeated list of nested SupplyLine messages, each
 * holding an id, an assessment number and an attack flag. protobuf-net fills Lines in place on
 * deserialization, and every SupplyLine field is written even at its default.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// Login snapshot of the supply lines.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCRoleSupplyLineInfo")]
	public partial class SCRoleSupplyLineInfo : IExtensible
	{
		/// <summary>
		/// Sent as field 1 even when 0; the class does not relate it to the number of entries in
		/// Lines.
		/// </summary>
		private uint _RefCount;
		/// <summary>
		/// Readonly and created here, so it is never null; decoded lines are appended to it.
		/// </summary>
		private readonly List<SupplyLine> _Lines = new List<SupplyLine>();
		[ProtoMember(1, IsRequired = true, Name=@"RefCount", DataFormat = DataFormat.TwosComplement)]
		public uint RefCount
		{
			get { return _RefCount; }
			set { _RefCount = value; }
		}
		[ProtoMember(2, Name=@"Lines", DataFormat = DataFormat.Default)]
		public List<SupplyLine> Lines
		{
			get { return _Lines; }
		}
		[global::System.Serializable, ProtoContract(Name=@"SupplyLine")]
		public partial class SupplyLine : IExtensible
		{
			private uint _ID;
			private uint _Assess;
			/// <summary>
			/// CanAttack is a varint 0 or 1 and, being required, is written even when false.
			/// </summary>
			private bool _CanAttack;
			[ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
			public uint ID
			{
				get { return _ID; }
				set { _ID = value; }
			}
			[ProtoMember(2, IsRequired = true, Name=@"Assess", DataFormat = DataFormat.TwosComplement)]
			public uint Assess
			{
				get { return _Assess; }
				set { _Assess = value; }
			}
			[ProtoMember(3, IsRequired = true, Name=@"CanAttack", DataFormat = DataFormat.Default)]
			public bool CanAttack
			{
				get { return _CanAttack; }
				set { _CanAttack = value; }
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
