/*
 * Sends an action aimed at one map point: X and Y pick the target, Type picks one of four
 * PlunderType actions, and Troops lists the units committed. Each Troop item names a unit ID, a
 * count and a position, and all three are required. Troops has no setter, so callers fill the
 * existing list rather than assign a new one.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSPlunder")]
	public partial class CSPlunder : IExtensible
	{
		private uint _X;
		private uint _Y;
		private PlunderType _Type;
		/// <summary>
		/// Created once and readonly, so Troops is never null; reading a message appends to it.
		/// </summary>
		private readonly List<Troop> _Troops = new List<Troop>();
		[ProtoMember(1, IsRequired = true, Name=@"X", DataFormat = DataFormat.TwosComplement)]
		public uint X
		{
			get { return _X; }
			set { _X = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"Y", DataFormat = DataFormat.TwosComplement)]
		public uint Y
		{
			get { return _Y; }
			set { _Y = value; }
		}
		/// <summary>
		/// A new instance has Type set to PlunderCity, the 0 value, and that value is still written
		/// because the field is required.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name=@"Type", DataFormat = DataFormat.TwosComplement)]
		public PlunderType Type
		{
			get { return _Type; }
			set { _Type = value; }
		}
		/// <summary>
		/// A repeated field: each troop becomes a separate tag-4 entry, and an empty list writes
		/// nothing for this tag.
		/// </summary>
		[ProtoMember(4, Name=@"Troops", DataFormat = DataFormat.Default)] 
		public List<Troop> Troops
		{
			get { return _Troops; }
		}
		[global::System.Serializable, ProtoContract(Name=@"Troop")]
		public partial class Troop : IExtensible
		{
			/// <summary>
			/// Each troop's ID, Count and Pos are plain varints and are always written, so a Count
			/// of 0 is sent explicitly.
			/// </summary>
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
		
		[global::System.Serializable, ProtoContract(Name=@"PlunderType")]
		public enum PlunderType
		{
			
			[ProtoEnum(Name=@"PlunderCity", Value=0)]
			PlunderCity = 0,
			
			[ProtoEnum(Name=@"PlunderRes", Value=1)]
			PlunderRes = 1,
			
			[ProtoEnum(Name=@"Defend", Value=2)]
			Defend = 2,
			
			[ProtoEnum(Name=@"LegionFight", Value=3)]
			LegionFight = 3
		}
			
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
