/*
 * Declares a protobuf-net message returning one legion's details: a result code, a ulong id,
 * legion and leader names as raw bytes, ranking, level, member count, a PBEnterType, two uint
 * requirements and a byte-array manifesto. All eleven fields are marked required and written in
 * tag order from 1 to 11, so each one is sent even when left at its default.
 */
namespace packet
{
	using System;


	using ProtoBuf;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SCSeeLegionInfoBack")]
	public class SCSeeLegionInfoBack : global::ProtoBuf.IExtensible
	{
		
		
		/// <summary>
		/// A fresh instance reads as Success, because the enum's zero member is Success.
		/// </summary>
		private SCSeeLegionInfoBack.ErrorCode _Code;
		/// <summary>
		/// The id is a ulong varint while the counters below are uint, so only the id can exceed
		/// 4294967295.
		/// </summary>
		private ulong _ID;
		/// <summary>
		/// The byte-array setters store the array reference itself, so changing the array
		/// afterwards changes what gets serialized.
		/// </summary>
		private byte[] _LegionName;
		private byte[] _LeaderName;
		private uint _Ranking;
		private uint _Level;
		private uint _MemCount;
		/// <summary>
		/// The same PBEnterType as CSCreateLegion.EnterType, encoded as a varint of its numeric
		/// value.
		/// </summary>
		private PBEnterType _EnterType;
		private uint _NeedLvl;
		private uint _NeedFight;
		private byte[] _Manifesto;
		private global::ProtoBuf.IExtension extensionObject;

        public SCSeeLegionInfoBack() { }

		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="Code", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public SCSeeLegionInfoBack.ErrorCode Code
		{
			get { return this._Code; }
			set { this._Code = value; }
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="ID", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong ID
		{
			get { return this._ID; }
			set { this._ID = value; }
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="LegionName", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public byte[] LegionName
		{
			get { return this._LegionName; }
			set { this._LegionName = value; }
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="LeaderName", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public byte[] LeaderName
		{
			get { return this._LeaderName; }
			set { this._LeaderName = value; }
		}

		[global::ProtoBuf.ProtoMember(5, IsRequired=true, Name="Ranking", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public uint Ranking
		{
			get { return this._Ranking; }
			set { this._Ranking = value; }
		}

		[global::ProtoBuf.ProtoMember(6, IsRequired=true, Name="Level", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public uint Level
		{
			get { return this._Level; }
			set { this._Level = value; }
		}

		[global::ProtoBuf.ProtoMember(7, IsRequired=true, Name="MemCount", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public uint MemCount
		{
			get { return this._MemCount; }
			set { this._MemCount = value; }
		}

		[global::ProtoBuf.ProtoMember(8, IsRequired=true, Name="EnterType", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public PBEnterType EnterType
		{
			get { return this._EnterType; }
			set { this._EnterType = value; }
		}

		[global::ProtoBuf.ProtoMember(9, IsRequired=true, Name="NeedLvl", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public uint NeedLvl
		{
			get { return this._NeedLvl; }
			set { this._NeedLvl = value; }
		}

		[global::ProtoBuf.ProtoMember(10, IsRequired=true, Name="NeedFight", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public uint NeedFight
		{
			get { return this._NeedFight; }
			set { this._NeedFight = value; }
		}

		/// <summary>
		/// Manifesto has tag 11 here but tag 3 in CSCreateLegion; tags are scoped to each message,
		/// so the two do not clash.
		/// </summary>
		[global::ProtoBuf.ProtoMember(11, IsRequired=true, Name="Manifesto", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public byte[] Manifesto
		{
			get { return this._Manifesto; }
			set { this._Manifesto = value; }
		}

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }


		[global::ProtoBuf.ProtoContract(Name="ErrorCode")]
		public enum ErrorCode
		{
			
			[global::ProtoBuf.ProtoEnum(Name="Success", Value=0)]
			Success = 0,
			
			[global::ProtoBuf.ProtoEnum(Name="NotExist", Value=1)]
			NotExist = 1
		}
	
	}
	
}
