/*
 * Defines a protobuf-net reply with eight required scalar fields and a repeated list of nested
 * Troop messages, so one reply can describe any number of tank stacks. Each Troop is its own
 * message, written length-delimited under field 9 of the parent. Readers reach the list only
 * through its getter. The serializer fills that same list instance, so no other code has to create
 * it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// Reply to CSPlunder: the troop that set out, its target and march time.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCPlunderBack")]
	public partial class SCPlunderBack : IExtensible
	{
		private uint _Code;
		private uint _Index;
		private uint _X;
		private uint _Y;
		/// <summary>
		/// Kept as raw bytes; turning them into text is left to whoever reads Name.
		/// </summary>
		private byte[] _Name;
		private uint _Lvl;
		/// <summary>
		/// Signed long, unlike the uint fields around it; TwosComplement writes a negative value as
		/// a ten-byte varint.
		/// </summary>
		private long _Time;
		private ulong _Load;
		/// <summary>
		/// Readonly and created with the object, so Troops never returns null; an empty list writes
		/// nothing for field 9.
		/// </summary>
		private readonly List<Troop> _Troops = new List<Troop>();
		[ProtoMember(1, IsRequired = true, Name=@"Code", DataFormat = DataFormat.TwosComplement)]
		public uint Code
		{
			get { return _Code; }
			set { _Code = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"Index", DataFormat = DataFormat.TwosComplement)]
		public uint Index
		{
			get { return _Index; }
			set { _Index = value; }
		}
		[ProtoMember(3, IsRequired = true, Name=@"X", DataFormat = DataFormat.TwosComplement)]
		public uint X
		{
			get { return _X; }
			set { _X = value; }
		}
		[ProtoMember(4, IsRequired = true, Name=@"Y", DataFormat = DataFormat.TwosComplement)]
		public uint Y
		{
			get { return _Y; }
			set { _Y = value; }
		}
		[ProtoMember(5, IsRequired = true, Name=@"Name", DataFormat = DataFormat.Default)]
		public byte[] Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		[ProtoMember(6, IsRequired = true, Name=@"Lvl", DataFormat = DataFormat.TwosComplement)]
		public uint Lvl
		{
			get { return _Lvl; }
			set { _Lvl = value; }
		}
		[ProtoMember(7, IsRequired = true, Name=@"Time", DataFormat = DataFormat.TwosComplement)]
		public long Time
		{
			get { return _Time; }
			set { _Time = value; }
		}
		[ProtoMember(8, IsRequired = true, Name=@"Load", DataFormat = DataFormat.TwosComplement)]
		public ulong Load
		{
			get { return _Load; }
			set { _Load = value; }
		}
		/// <summary>
		/// Carries no IsRequired because it is a repeated field, with one wire entry per Troop;
		/// deserializing adds entries to whatever the list already holds.
		/// </summary>
		[ProtoMember(9, Name=@"Troops", DataFormat = DataFormat.Default)]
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
			/// <summary>
			/// Filled lazily by Extensible.GetExtensionObject when asked with createIfMissing true.
			/// It holds fields this type does not declare, so they survive a read-then-write round
			/// trip; the outer message's slot works the same way.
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
