/*
 * Carries the server's answer about the role's own legion as a protobuf-net message: a result
 * code, a nested LegionBase message, a 64-bit Fight value and a Pos value. Every member is marked
 * required, so the serializer writes each one even when it holds its default value. The number in
 * each ProtoMember is the field's tag on the wire, so tags must match the sender's message
 * definition, and renumbering one breaks decoding. Fields the sender adds beyond these are kept in
 * the extension object, not lost.
 */
using System;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// Reply to CSSeeSelfLegion: the legion summary, its fight power and the role's position.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCSeeSelfLegionBack")]
	public partial class SCSeeSelfLegionBack : IExtensible
	{
		/// <summary>
		/// Backing fields start at their defaults: Code at 0, Base and Pos at their type defaults,
		/// Fight at 0, until set or decoded.
		/// </summary>
		private Operation _Code;
		private LegionBase _Base;
		private ulong _Fight;
		private PBLegionPos _Pos;
		[ProtoMember(1, IsRequired = true, Name=@"Code", DataFormat = DataFormat.TwosComplement)]
		public Operation Code
		{
			get { return _Code; }
			set { _Code = value; }
		}
		/// <summary>
		/// DataFormat.Default on a class-typed member nests LegionBase as a length-prefixed
		/// sub-message under tag 2.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name=@"Base", DataFormat = DataFormat.Default)]
		public LegionBase Base
		{
			get { return _Base; }
			set { _Base = value; }
		}
		/// <summary>
		/// Fight is ulong and sits outside LegionBase, so the legion summary and its fight power
		/// are decoded separately.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name=@"Fight", DataFormat = DataFormat.TwosComplement)]
		public ulong Fight
		{
			get { return _Fight; }
			set { _Fight = value; }
		}
		[ProtoMember(4, IsRequired = true, Name=@"Pos", DataFormat = DataFormat.TwosComplement)]
		public PBLegionPos Pos
		{
			get { return _Pos; }
			set { _Pos = value; }
		}
		/// <summary>
		/// Only OPERATION_SUCCESS (0) is named by the client. EnumPassthru lets any other error number through,
		/// and the handler shows it as an error tip by that number.
		/// </summary>
		[global::System.Serializable, ProtoContract(Name=@"Operation", EnumPassthru = true)]
		public enum Operation
		{
			
			/// <summary>
			/// Value 0 is also the default of Code, so a freshly created reply reads as success
			/// until Code is set.
			/// </summary>
			[ProtoEnum(Name=@"OPERATION_SUCCESS", Value=0)]
			OPERATION_SUCCESS = 0
		}
		/// <summary>
		/// The summary of the role's own legion.
		/// </summary>
		[global::System.Serializable, ProtoContract(Name=@"LegionBase")]
		public partial class LegionBase : IExtensible
		{
			/// <summary>
			/// Names, manifesto and notice arrive as raw bytes; turning them into text is left to
			/// whoever reads this message.
			/// </summary>
			private byte[] _LegionName;
			private byte[] _LeaderName;
			private uint _Ranking;
			private uint _Level;
			private uint _MemCnt;
			private uint _Fund;
			private uint _Exp;
			private PBEnterType _EnterType;
			private uint _NeedLvl;
			private uint _NeddFight;
			private byte[] _Manifesto;
			private byte[] _Notice;
			/// <summary>
			/// Tags 1 to 12 run in declaration order; a new field needs a new tag, never a reused
			/// one.
			/// </summary>
			[ProtoMember(1, IsRequired = true, Name=@"LegionName", DataFormat = DataFormat.Default)]
			public byte[] LegionName
			{
				get { return _LegionName; }
				set { _LegionName = value; }
			}
			[ProtoMember(2, IsRequired = true, Name=@"LeaderName", DataFormat = DataFormat.Default)]
			public byte[] LeaderName
			{
				get { return _LeaderName; }
				set { _LeaderName = value; }
			}
			[ProtoMember(3, IsRequired = true, Name=@"Ranking", DataFormat = DataFormat.TwosComplement)]
			public uint Ranking
			{
				get { return _Ranking; }
				set { _Ranking = value; }
			}
			[ProtoMember(4, IsRequired = true, Name=@"Level", DataFormat = DataFormat.TwosComplement)]
			public uint Level
			{
				get { return _Level; }
				set { _Level = value; }
			}
			[ProtoMember(5, IsRequired = true, Name=@"MemCnt", DataFormat = DataFormat.TwosComplement)]
			public uint MemCnt
			{
				get { return _MemCnt; }
				set { _MemCnt = value; }
			}
			[ProtoMember(6, IsRequired = true, Name=@"Fund", DataFormat = DataFormat.TwosComplement)]
			public uint Fund
			{
				get { return _Fund; }
				set { _Fund = value; }
			}
			[ProtoMember(7, IsRequired = true, Name=@"Exp", DataFormat = DataFormat.TwosComplement)]
			public uint Exp
			{
				get { return _Exp; }
				set { _Exp = value; }
			}
			/// <summary>
			/// PBEnterType is written as the varint of its numeric value.
			/// </summary>
			[ProtoMember(8, IsRequired = true, Name=@"EnterType", DataFormat = DataFormat.TwosComplement)]
			public PBEnterType EnterType
			{
				get { return _EnterType; }
				set { _EnterType = value; }
			}
			[ProtoMember(9, IsRequired = true, Name=@"NeedLvl", DataFormat = DataFormat.TwosComplement)]
			public uint NeedLvl
			{
				get { return _NeedLvl; }
				set { _NeedLvl = value; }
			}
			/// <summary>
			/// NeddFight is uint while the outer Fight is ulong, so a requirement above
			/// 4,294,967,295 cannot be held here.
			/// </summary>
			[ProtoMember(10, IsRequired = true, Name=@"NeddFight", DataFormat = DataFormat.TwosComplement)]
			public uint NeddFight
			{
				get { return _NeddFight; }
				set { _NeddFight = value; }
			}
			[ProtoMember(11, IsRequired = true, Name=@"Manifesto", DataFormat = DataFormat.Default)]
			public byte[] Manifesto
			{
				get { return _Manifesto; }
				set { _Manifesto = value; }
			}
			[ProtoMember(12, IsRequired = true, Name=@"Notice", DataFormat = DataFormat.Default)]
			public byte[] Notice
			{
				get { return _Notice; }
				set { _Notice = value; }
			}
			/// <summary>
			/// Each nested message keeps its own store for unknown fields, separate from the outer
			/// one.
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
