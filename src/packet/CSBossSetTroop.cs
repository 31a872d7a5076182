/*
 * Protobuf-net message carrying a formation as a repeated list of nested Troop entries. Each entry
 * is a sub-message of three required uint varints: ID, Count and Pos. The list is created with the
 * object and only read through its getter, so callers and the deserialiser both add to the same
 * instance.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSBossSetTroop")]
	public partial class CSBossSetTroop : IExtensible
	{
		/// <summary>
		/// Readonly and never null. An empty list writes no Troops field at all.
		/// </summary>
		private readonly List<Troop> _Troops = new List<Troop>();
		/// <summary>
		/// Not packed: every Troop becomes its own length-delimited field 1 entry, in list order.
		/// </summary>
		[ProtoMember(1, Name=@"Troops", DataFormat = DataFormat.Default)]
		public List<Troop> Troops
		{
			get { return _Troops; }
		}
		/// <summary>
		/// One tank stack of the formation: tank id, count and formation slot.
		/// </summary>
		[global::System.Serializable, ProtoContract(Name=@"Troop")]
		public partial class Troop : IExtensible
		{
			private uint _ID;
			private uint _Count;
			private uint _Pos;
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
			[ProtoMember(3, IsRequired = true, Name=@"Pos", DataFormat = DataFormat.TwosComplement)]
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
