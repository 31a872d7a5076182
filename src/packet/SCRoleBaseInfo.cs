/*
 * Bundles thirty required fields about one role into a single protobuf-net message, numbered 1 to
 * 30 in declaration order. Most are uint or ulong varints. The two names are raw bytes, BuildSpeed
 * and TroopSpeed are fixed four-byte floats, CanDecorate is a bool, and X and Y are signed ints.
 * Because every member is required, the writer emits all thirty even when a value is zero, false
 * or negative. The class only holds what was set; it checks no ranges and links no field to
 * another.
 */
using System;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// The role's base data, sent at login.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCRoleBaseInfo")]
	public partial class SCRoleBaseInfo : IExtensible
	{
		/// <summary>
		/// ulong, so this id can go beyond the uint range that limits most other fields in this
		/// message.
		/// </summary>
		private ulong _ID;
		/// <summary>
		/// Raw bytes, like ArmyName; this class does not fix the text encoding.
		/// </summary>
		private byte[] _Name;
		private uint _Head;
		private uint _Level;
		private uint _Exp;
		private uint _Energy;
		/// <summary>
		/// The only long in this message; under TwosComplement a negative value becomes a ten-byte
		/// varint.
		/// </summary>
		private long _EnergyRTime;
		private uint _EnergyBuyNumber;
		private uint _Honour;
		/// <summary>
		/// ulong like ID, while ArmyLvl next to it is a uint; a zero ArmyID is still written
		/// because the field is required.
		/// </summary>
		private ulong _ArmyID;
		private byte[] _ArmyName;
		private uint _ArmyLvl;
		private uint _MilitaryRank;
		private ulong _DailyExploit;
		private ulong _Exploit;
		private uint _CommanderLvl;
		private uint _PrestigeLvl;
		private ulong _PrestigeExp;
		private ulong _FightingCapacity;
		private uint _VIP;
		private uint _VipExp;
		private ulong _Gold;
		private uint _BuildQueueCount;
		private uint _BattleQueueCount;
		/// <summary>
		/// BuildSpeed and TroopSpeed use FixedSize, so each takes exactly four bytes whatever its
		/// value; 1.5f, for example, is sent as its IEEE 754 bits, not as a varint.
		/// </summary>
		private float _BuildSpeed;
		private float _TroopSpeed;
		/// <summary>
		/// Sent as a varint 0 or 1 under field 27; false is still emitted because the field is
		/// required.
		/// </summary>
		private bool _CanDecorate;
		/// <summary>
		/// Signed, unlike every other integer in this message, so X and Y can hold -1. As an int
		/// under TwosComplement, -1 is sign-extended and takes ten varint bytes.
		/// </summary>
		private int _X;
		private int _Y;
		private uint _NewbieStep;
		[ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
		public ulong ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"Name", DataFormat = DataFormat.Default)]
		public byte[] Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		[ProtoMember(3, IsRequired = true, Name=@"Head", DataFormat = DataFormat.TwosComplement)]
		public uint Head
		{
			get { return _Head; }
			set { _Head = value; }
		}
		[ProtoMember(4, IsRequired = true, Name=@"Level", DataFormat = DataFormat.TwosComplement)]
		public uint Level
		{
			get { return _Level; }
			set { _Level = value; }
		}
		[ProtoMember(5, IsRequired = true, Name=@"Exp", DataFormat = DataFormat.TwosComplement)]
		public uint Exp
		{
			get { return _Exp; }
			set { _Exp = value; }
		}
		[ProtoMember(6, IsRequired = true, Name=@"Energy", DataFormat = DataFormat.TwosComplement)]
		public uint Energy
		{
			get { return _Energy; }
			set { _Energy = value; }
		}
		[ProtoMember(7, IsRequired = true, Name=@"EnergyRTime", DataFormat = DataFormat.TwosComplement)]
		public long EnergyRTime
		{
			get { return _EnergyRTime; }
			set { _EnergyRTime = value; }
		}
		[ProtoMember(8, IsRequired = true, Name=@"EnergyBuyNumber", DataFormat = DataFormat.TwosComplement)]
		public uint EnergyBuyNumber
		{
			get { return _EnergyBuyNumber; }
			set { _EnergyBuyNumber = value; }
		}
		[ProtoMember(9, IsRequired = true, Name=@"Honour", DataFormat = DataFormat.TwosComplement)]
		public uint Honour
		{
			get { return _Honour; }
			set { _Honour = value; }
		}
		[ProtoMember(10, IsRequired = true, Name=@"ArmyID", DataFormat = DataFormat.TwosComplement)]
		public ulong ArmyID
		{
			get { return _ArmyID; }
			set { _ArmyID = value; }
		}
		[ProtoMember(11, IsRequired = true, Name=@"ArmyName", DataFormat = DataFormat.Default)]
		public byte[] ArmyName
		{
			get { return _ArmyName; }
			set { _ArmyName = value; }
		}
		[ProtoMember(12, IsRequired = true, Name=@"ArmyLvl", DataFormat = DataFormat.TwosComplement)]
		public uint ArmyLvl
		{
			get { return _ArmyLvl; }
			set { _ArmyLvl = value; }
		}
		[ProtoMember(13, IsRequired = true, Name=@"MilitaryRank", DataFormat = DataFormat.TwosComplement)]
		public uint MilitaryRank
		{
			get { return _MilitaryRank; }
			set { _MilitaryRank = value; }
		}
		[ProtoMember(14, IsRequired = true, Name=@"DailyExploit", DataFormat = DataFormat.TwosComplement)]
		public ulong DailyExploit
		{
			get { return _DailyExploit; }
			set { _DailyExploit = value; }
		}
		[ProtoMember(15, IsRequired = true, Name=@"Exploit", DataFormat = DataFormat.TwosComplement)]
		public ulong Exploit
		{
			get { return _Exploit; }
			set { _Exploit = value; }
		}
		/// <summary>
		/// Field numbers above 15 need a two-byte tag, so fields 16 to 30 each cost one more byte
		/// than fields 1 to 15.
		/// </summary>
		[ProtoMember(16, IsRequired = true, Name=@"CommanderLvl", DataFormat = DataFormat.TwosComplement)]
		public uint CommanderLvl
		{
			get { return _CommanderLvl; }
			set { _CommanderLvl = value; }
		}
		[ProtoMember(17, IsRequired = true, Name=@"PrestigeLvl", DataFormat = DataFormat.TwosComplement)]
		public uint PrestigeLvl
		{
			get { return _PrestigeLvl; }
			set { _PrestigeLvl = value; }
		}
		[ProtoMember(18, IsRequired = true, Name=@"PrestigeExp", DataFormat = DataFormat.TwosComplement)]
		public ulong PrestigeExp
		{
			get { return _PrestigeExp; }
			set { _PrestigeExp = value; }
		}
		[ProtoMember(19, IsRequired = true, Name=@"FightingCapacity", DataFormat = DataFormat.TwosComplement)]
		public ulong FightingCapacity
		{
			get { return _FightingCapacity; }
			set { _FightingCapacity = value; }
		}
		[ProtoMember(20, IsRequired = true, Name=@"VIP", DataFormat = DataFormat.TwosComplement)]
		public uint VIP
		{
			get { return _VIP; }
			set { _VIP = value; }
		}
		[ProtoMember(21, IsRequired = true, Name=@"VipExp", DataFormat = DataFormat.TwosComplement)]
		public uint VipExp
		{
			get { return _VipExp; }
			set { _VipExp = value; }
		}
		[ProtoMember(22, IsRequired = true, Name=@"Gold", DataFormat = DataFormat.TwosComplement)]
		public ulong Gold
		{
			get { return _Gold; }
			set { _Gold = value; }
		}
		[ProtoMember(23, IsRequired = true, Name=@"BuildQueueCount", DataFormat = DataFormat.TwosComplement)]
		public uint BuildQueueCount
		{
			get { return _BuildQueueCount; }
			set { _BuildQueueCount = value; }
		}
		[ProtoMember(24, IsRequired = true, Name=@"BattleQueueCount", DataFormat = DataFormat.TwosComplement)]
		public uint BattleQueueCount
		{
			get { return _BattleQueueCount; }
			set { _BattleQueueCount = value; }
		}
		[ProtoMember(25, IsRequired = true, Name=@"BuildSpeed", DataFormat = DataFormat.FixedSize)]
		public float BuildSpeed
		{
			get { return _BuildSpeed; }
			set { _BuildSpeed = value; }
		}
		[ProtoMember(26, IsRequired = true, Name=@"TroopSpeed", DataFormat = DataFormat.FixedSize)]
		public float TroopSpeed
		{
			get { return _TroopSpeed; }
			set { _TroopSpeed = value; }
		}
		[ProtoMember(27, IsRequired = true, Name=@"CanDecorate", DataFormat = DataFormat.Default)]
		public bool CanDecorate
		{
			get { return _CanDecorate; }
			set { _CanDecorate = value; }
		}
		/// <summary>
		/// -1 when the role has no base on the world map yet.
		/// </summary>
		[ProtoMember(28, IsRequired = true, Name=@"X", DataFormat = DataFormat.TwosComplement)]
		public int X
		{
			get { return _X; }
			set { _X = value; }
		}
		/// <summary>
		/// -1 when the role has no base on the world map yet.
		/// </summary>
		[ProtoMember(29, IsRequired = true, Name=@"Y", DataFormat = DataFormat.TwosComplement)]
		public int Y
		{
			get { return _Y; }
			set { _Y = value; }
		}
		[ProtoMember(30, IsRequired = true, Name=@"NewbieStep", DataFormat = DataFormat.TwosComplement)]
		public uint NewbieStep
		{
			get { return _NewbieStep; }
			set { _NewbieStep = value; }
		}
		/// <summary>
		/// Filled lazily by Extensible.GetExtensionObject when asked with createIfMissing true; it
		/// keeps fields beyond the thirty declared here, so re-serialising does not drop them.
		/// </summary>
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
