/*
 * Holds the repeated list of nested Item messages that protobuf-net fills on deserialization;
 * SCRoleItemAdd reuses Item as its entry type. Each Item has six required unsigned fields that are
 * written even when zero. Every entry therefore costs at least twelve bytes of body: one key byte
 * and one value byte per field.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// Login snapshot of the bag.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCRoleItemInfo")]
	public partial class SCRoleItemInfo : IExtensible
	{
		/// <summary>
		/// Readonly with no setter: decoded entries are appended to this list, so it is never null,
		/// and merging twice into one instance accumulates entries.
		/// </summary>
		private readonly List<Item> _Items = new List<Item>();
		[ProtoMember(1, Name=@"Items", DataFormat = DataFormat.Default)]
		public List<Item> Items
		{
			get { return _Items; }
		}
		/// <summary>
		/// One bag entry; UID, levels and State describe it when it is a part.
		/// </summary>
		[global::System.Serializable, ProtoContract(Name=@"Item")]
		public partial class Item : IExtensible
		{
			private uint _ID;
			private uint _Count;
			/// <summary>
			/// There is no optional form for UID, StrengLvl, RefitLvl or State, so every entry
			/// carries all four on the wire, at two bytes or more each.
			/// </summary>
			private uint _UID;
			private uint _StrengLvl;
			private uint _RefitLvl;
			private uint _State;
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
			[ProtoMember(3, IsRequired = true, Name=@"UID", DataFormat = DataFormat.TwosComplement)]
			public uint UID
			{
				get { return _UID; }
				set { _UID = value; }
			}
			[ProtoMember(4, IsRequired = true, Name=@"StrengLvl", DataFormat = DataFormat.TwosComplement)]
			public uint StrengLvl
			{
				get { return _StrengLvl; }
				set { _StrengLvl = value; }
			}
			[ProtoMember(5, IsRequired = true, Name=@"RefitLvl", DataFormat = DataFormat.TwosComplement)]
			public uint RefitLvl
			{
				get { return _RefitLvl; }
				set { _RefitLvl = value; }
			}
			[ProtoMember(6, IsRequired = true, Name=@"State", DataFormat = DataFormat.TwosComplement)]
			public uint State
			{
				get { return _State; }
				set { _State = value; }
			}
			/// <summary>
			/// Keeps unknown fields of each entry for round-tripping.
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
