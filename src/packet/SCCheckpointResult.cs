/*
 * Reports a checkpoint battle with eight required uint fields under tags 1 to 8, followed by two
 * repeated lists of the nested Param pair: Items as tag 9 and Tanks as tag 10. Each list is
 * created with the object and has only a getter, so protobuf-net fills it by adding decoded
 * entries and never replaces it. Reading code never meets a null list. An empty list writes
 * nothing and reads back empty.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// The outcome of a checkpoint battle.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCCheckpointResult")]
	public partial class SCCheckpointResult : IExtensible
	{
		private uint _CheckpointID;
		private uint _Assess;
		private uint _Exp;
		private uint _Prestige;
		/// <summary>
		/// The four troop counts are separate fields, and nothing in this class relates the
		/// destroyed counts to the totals.
		/// </summary>
		private uint _RoleTroopCnt;
		private uint _NpcTroopCnt;
		private uint _RoleDestroyTroopCnt;
		private uint _NpcDestroyTroopCnt;
		/// <summary>
		/// Readonly, so callers add to or clear the list in place. When a message is merged into an
		/// existing instance, decoded entries go after those already present.
		/// </summary>
		private readonly List<Param> _Items = new List<Param>();
		private readonly List<Param> _Tanks = new List<Param>();
		[ProtoMember(1, IsRequired = true, Name=@"CheckpointID", DataFormat = DataFormat.TwosComplement)]
		public uint CheckpointID
		{
			get { return _CheckpointID; }
			set { _CheckpointID = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"Assess", DataFormat = DataFormat.TwosComplement)]
		public uint Assess
		{
			get { return _Assess; }
			set { _Assess = value; }
		}
		[ProtoMember(3, IsRequired = true, Name=@"Exp", DataFormat = DataFormat.TwosComplement)]
		public uint Exp
		{
			get { return _Exp; }
			set { _Exp = value; }
		}
		[ProtoMember(4, IsRequired = true, Name=@"Prestige", DataFormat = DataFormat.TwosComplement)]
		public uint Prestige
		{
			get { return _Prestige; }
			set { _Prestige = value; }
		}
		[ProtoMember(5, IsRequired = true, Name=@"RoleTroopCnt", DataFormat = DataFormat.TwosComplement)]
		public uint RoleTroopCnt
		{
			get { return _RoleTroopCnt; }
			set { _RoleTroopCnt = value; }
		}
		[ProtoMember(6, IsRequired = true, Name=@"NpcTroopCnt", DataFormat = DataFormat.TwosComplement)]
		public uint NpcTroopCnt
		{
			get { return _NpcTroopCnt; }
			set { _NpcTroopCnt = value; }
		}
		[ProtoMember(7, IsRequired = true, Name=@"RoleDestroyTroopCnt", DataFormat = DataFormat.TwosComplement)]
		public uint RoleDestroyTroopCnt
		{
			get { return _RoleDestroyTroopCnt; }
			set { _RoleDestroyTroopCnt = value; }
		}
		[ProtoMember(8, IsRequired = true, Name=@"NpcDestroyTroopCnt", DataFormat = DataFormat.TwosComplement)]
		public uint NpcDestroyTroopCnt
		{
			get { return _NpcDestroyTroopCnt; }
			set { _NpcDestroyTroopCnt = value; }
		}
		/// <summary>
		/// The field is repeated and not required, so no entries means no tag 9 at all. Entries
		/// with the same ID stay separate and are not summed.
		/// </summary>
		[ProtoMember(9, Name=@"Items", DataFormat = DataFormat.Default)]
		public List<Param> Items
		{
			get { return _Items; }
		}
		[ProtoMember(10, Name=@"Tanks", DataFormat = DataFormat.Default)]
		public List<Param> Tanks
		{
			get { return _Tanks; }
		}
		/// <summary>
		/// An item or tank id with its count.
		/// </summary>
		[global::System.Serializable, ProtoContract(Name=@"Param")]
		public partial class Param : IExtensible
		{
			/// <summary>
			/// ID and Count are both required, so each entry on the wire carries both, even when
			/// Count is 0.
			/// </summary>
			private uint _ID;
			private uint _Count;
			[ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
			public uint ID
			{
				get { return _ID; }
				set { _ID = value; }
			}
			[ProtoMember(2, IsRequired = true, Name=@"Count", DataFormat = DataFormat.TwosComplement)]
			public uint Count
			{
				get { return _Count; }
				set { _Count = value; }
			}
			private IExtension extensionObject;

			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
		/// <summary>
		/// Unknown tags read for the outer message land here, apart from those of each Param entry.
		/// </summary>
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
