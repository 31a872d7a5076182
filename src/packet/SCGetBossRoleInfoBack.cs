/*
 * Carries the boss fight state of a role as a protobuf-net message: six required fields on tags 1
 * to 6, then two repeated fields, ExLvl of nested ExParam messages on tag 7 and TroopInfo of
 * PBTroopInfo messages on tag 8. Each property maps to the tag number in its ProtoMember
 * attribute, so the tags, not the property names or order, must match on both ends. The two lists
 * are created once and never replaced, and the deserializer appends into them.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// Reply to CSGetBossRoleInfo.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCGetBossRoleInfoBack")]
	public partial class SCGetBossRoleInfoBack : IExtensible
	{
		private PBBossActState _State;
		/// <summary>
		/// StateEndTime and CD use TwosComplement, which writes a plain varint, so a negative value
		/// such as -1 takes ten bytes on the wire rather than one.
		/// </summary>
		private long _StateEndTime;
		private ulong _TotalHurt;
		private uint _AtkCnt;
		private long _CD;
		/// <summary>
		/// Killer is raw bytes under tag 6; the serializer does no text decoding, so turning it
		/// into text is left to the reader.
		/// </summary>
		private byte[] _Killer;
		private readonly List<ExParam> _ExLvl = new List<ExParam>();
		private readonly List<PBTroopInfo> _TroopInfo = new List<PBTroopInfo>();
		[ProtoMember(1, IsRequired = true, Name=@"State", DataFormat = DataFormat.TwosComplement)]
		public PBBossActState State
		{
			get { return _State; }
			set { _State = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"StateEndTime", DataFormat = DataFormat.TwosComplement)]
		public long StateEndTime
		{
			get { return _StateEndTime; }
			set { _StateEndTime = value; }
		}
		[ProtoMember(3, IsRequired = true, Name=@"TotalHurt", DataFormat = DataFormat.TwosComplement)]
		public ulong TotalHurt
		{
			get { return _TotalHurt; }
			set { _TotalHurt = value; }
		}
		[ProtoMember(4, IsRequired = true, Name=@"AtkCnt", DataFormat = DataFormat.TwosComplement)]
		public uint AtkCnt
		{
			get { return _AtkCnt; }
			set { _AtkCnt = value; }
		}
		[ProtoMember(5, IsRequired = true, Name=@"CD", DataFormat = DataFormat.TwosComplement)]
		public long CD
		{
			get { return _CD; }
			set { _CD = value; }
		}
		[ProtoMember(6, IsRequired = true, Name=@"Killer", DataFormat = DataFormat.Default)]
		public byte[] Killer
		{
			get { return _Killer; }
			set { _Killer = value; }
		}
		[ProtoMember(7, Name=@"ExLvl", DataFormat = DataFormat.Default)]
		public List<ExParam> ExLvl
		{
			get { return _ExLvl; }
		}
		[ProtoMember(8, Name=@"TroopInfo", DataFormat = DataFormat.Default)]
		public List<PBTroopInfo> TroopInfo
		{
			get { return _TroopInfo; }
		}
		/// <summary>
		/// The level of one boss fight buff.
		/// </summary>
		[global::System.Serializable, ProtoContract(Name=@"ExParam")]
		public partial class ExParam : IExtensible
		{
			private int _Idx;
			private int _Lvl;
			[ProtoMember(1, IsRequired = true, Name=@"Idx", DataFormat = DataFormat.TwosComplement)]
			public int Idx
			{
				get { return _Idx; }
				set { _Idx = value; }
			}
			[ProtoMember(2, IsRequired = true, Name=@"Lvl", DataFormat = DataFormat.TwosComplement)]
			public int Lvl
			{
				get { return _Lvl; }
				set { _Lvl = value; }
			}
			private IExtension extensionObject;

			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
		/// <summary>
		/// Holds fields that were read but map to no property, so they survive being written again;
		/// GetExtensionObject creates the store only when createIfMissing is true.
		/// </summary>
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
