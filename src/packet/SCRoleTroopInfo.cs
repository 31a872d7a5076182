/*
 * Carries two repeated lists: SCPartAddChange bonus entries at field 1 and nested Troop messages
 * at field 2. Both lists are readonly and filled in place by protobuf-net. Troop's four required
 * unsigned fields mean each stack is written in full, even when its values are zero. Adds uses the
 * same element type as SCRolePartAddInfo, so bonus entries decode the same way in both messages.
 */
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
		/// <summary>
		/// Both lists are created here and never replaced, so callers never see null, and
		/// deserializing into a used instance appends to them.
		/// </summary>
		private readonly List<SCPartAddChange> _Adds = new List<SCPartAddChange>();
		private readonly List<Troop> _Troops = new List<Troop>();
		/// <summary>The attribute bonuses of each tank type, as SCPartAddChange carries one.</summary>
		[ProtoMember(1, Name=@"Adds", DataFormat = DataFormat.Default)]
		public List<SCPartAddChange> Adds
		{
			get { return _Adds; }
		}
		[ProtoMember(2, Name=@"Troops", DataFormat = DataFormat.Default)]
		public List<Troop> Troops
		{
			get { return _Troops; }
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
			/// <summary>
			/// Pos is a plain unsigned varint; nothing here checks it against Type or against other
			/// stacks, so duplicate positions pass through as sent.
			/// </summary>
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
			/// <summary>
			/// Keeps unknown fields of each stack for round-tripping.
			/// </summary>
			private IExtension extensionObject;

			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
