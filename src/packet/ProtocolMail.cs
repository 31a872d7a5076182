/*
 * Defines protobuf-net message contracts for report mails and one troop update. The four report
 * classes each carry a PBReportBase at tag 1 and nest their detail types as inner classes.
 * SCSpyReport holds a TargerInfo, a Resource wrapping a ResourceSet, and a DefenseTroop list.
 * SCBattleReportMail holds base info, spoils, parts, resource and loss records, plus an embedded
 * SCBattleReport. The classes hold no logic: the ProtoMember tag numbers and data formats fix the
 * wire layout, and every class implements IExtensible so unknown fields read from a stream are
 * kept and written back out.
 */
namespace packet {
	using System;
	using ProtoBuf;
	using System.Collections.Generic;
	
	
	/// <summary>
	/// The ProtoContract Name is the message name used when a schema is produced from these types.
	/// The wire carries only tag numbers, so renaming the C# class does not change the encoded
	/// bytes.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="SCSpyReport")]
	[global::System.Serializable()]
	public class SCSpyReport : IExtensible {
		
		/// <summary>
		/// IsRequired makes protobuf-net emit this member even when it holds a default value. The
		/// tag number must stay fixed, or reports already encoded would be read into the wrong
		/// member.
		/// </summary>
		private PBReportBase _Base;
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="Base", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public PBReportBase Base {
			get { return this._Base; }
			set { this._Base = value; }
		}
		
		/// <summary>
		/// TargerInfo is a nested message and is written length-delimited under tag 2: the tag
		/// byte, the byte length, then the inner fields.
		/// </summary>
		private SCSpyReport.TargerInfo _Info;
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="Info", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public SCSpyReport.TargerInfo Info {
			get { return this._Info; }
			set { this._Info = value; }
		}
		
		/// <summary>
		/// The amounts reach the reader by two hops, SCSpyReport.Res to Resource.Res to
		/// ResourceSet, because Resource pairs them with a ResID.
		/// </summary>
		private SCSpyReport.Resource _Res;
		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="Res", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public SCSpyReport.Resource Res {
			get { return this._Res; }
			set { this._Res = value; }
		}
		
		/// <summary>
		/// The list is readonly and has only a getter, so protobuf-net adds decoded DefenseTroop
		/// entries to this existing instance rather than replacing it. Decoding into an object that
		/// already holds entries appends to them, and an empty list writes nothing for tag 4.
		/// </summary>
		private readonly List<SCSpyReport.DefenseTroop> _Defense = new List<SCSpyReport.DefenseTroop>();
		[global::ProtoBuf.ProtoMember(4, Name="Defense", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public List<SCSpyReport.DefenseTroop> Defense {
			get { return this._Defense; }
		}
		
		/// <summary>
		/// Target details of a spy report: raw-byte names, coordinates, terrain, a defender and two
		/// 64-bit values, each a required member.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name="TargerInfo")]
		[global::System.Serializable()]
		public class TargerInfo : IExtensible {
			
			/// <summary>
			/// The byte[] members are length-delimited and passed through untouched. No text
			/// decoding happens here, so callers turn them into strings themselves.
			/// </summary>
			private byte[] _TargerName;
			[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="TargerName", DataFormat=global::ProtoBuf.DataFormat.Default)]
			public byte[] TargerName {
				get { return this._TargerName; }
				set { this._TargerName = value; }
			}
			
			private byte[] _TargerArmy;
			[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="TargerArmy", DataFormat=global::ProtoBuf.DataFormat.Default)]
			public byte[] TargerArmy {
				get { return this._TargerArmy; }
				set { this._TargerArmy = value; }
			}
			
			/// <summary>
			/// TwosComplement on a uint gives a plain base-128 varint. For example, X = 300 is
			/// written as tag byte 0x18, then 0xAC 0x02.
			/// </summary>
			private uint _X;
			[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="X", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
			public uint X {
				get { return this._X; }
				set { this._X = value; }
			}
			
			/// <summary>
			/// A value below 128 takes one byte after the single tag byte 0x20, so a small
			/// coordinate costs two bytes on the wire.
			/// </summary>
			private uint _Y;
			[global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="Y", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
			public uint Y {
				get { return this._Y; }
				set { this._Y = value; }
			}
			
			private uint _Terrain;
			[global::ProtoBuf.ProtoMember(5, IsRequired=true, Name="Terrain", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
			public uint Terrain {
				get { return this._Terrain; }
				set { this._Terrain = value; }
			}
			
			/// <summary>
			/// Defender is another raw byte string at tag 6, handled exactly like TargerName.
			/// </summary>
			private byte[] _Defender;
			[global::ProtoBuf.ProtoMember(6, IsRequired=true, Name="Defender", DataFormat=global::ProtoBuf.DataFormat.Default)]
			public byte[] Defender {
				get { return this._Defender; }
				set { this._Defender = value; }
			}
			
			/// <summary>
			/// A ulong varint grows with the value, up to ten bytes. Any value of 2^63 or more uses
			/// all ten.
			/// </summary>
			private ulong _TargerArmyID;
			[global::ProtoBuf.ProtoMember(7, IsRequired=true, Name="TargerArmyID", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
			public ulong TargerArmyID {
				get { return this._TargerArmyID; }
				set { this._TargerArmyID = value; }
			}
			
			/// <summary>
			/// Fight is encoded the same way as TargerArmyID, as an unsigned varint under tag 8.
			/// </summary>
			private ulong _Fight;
			[global::ProtoBuf.ProtoMember(8, IsRequired=true, Name="Fight", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
			public ulong Fight {
				get { return this._Fight; }
				set { this._Fight = value; }
			}
			/// <summary>
			/// Stays null until protobuf-net meets a field number this class does not declare, or a
			/// caller asks with createIfMissing true. It then holds those raw fields, so a
			/// decode-then-encode round trip keeps them.
			/// </summary>
			private IExtension extensionObject;
			
			/// <summary>
			/// Delegates to Extensible.GetExtensionObject, which creates the store through the ref
			/// parameter only when createIfMissing is true; otherwise it returns the current value,
			/// possibly null. The explicit interface form keeps the method off the class's public
			/// surface.
			/// </summary>
			global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
		
		/// <summary>
		/// Five unsigned 64-bit amounts. As ulong they cannot hold negatives, unlike BattleResInfo,
		/// which uses long for the same five names.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name="ResourceSet")]
		[global::System.Serializable()]
		public class ResourceSet : IExtensible {
			
			/// <summary>
			/// Tags 1 to 5 run in declaration order here. Keep that numbering if members are added,
			/// and give new members fresh numbers.
			/// </summary>
			private ulong _Iron;
			[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="Iron", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
			public ulong Iron {
				get { return this._Iron; }
				set { this._Iron = value; }
			}
			
			private ulong _Nickel;
			[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="Nickel", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
			public ulong Nickel {
				get { return this._Nickel; }
				set { this._Nickel = value; }
			}
			
			private ulong _HeavyOil;
			[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="HeavyOil", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
			public ulong HeavyOil {
				get { return this._HeavyOil; }
				set { this._HeavyOil = value; }
			}
			
			private ulong _DU;
			[global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="DU", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
			public ulong DU {
				get { return this._DU; }
				set { this._DU = value; }
			}
			
			private ulong _Amethyst;
			[global::ProtoBuf.ProtoMember(5, IsRequired=true, Name="Amethyst", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
			public ulong Amethyst {
				get { return this._Amethyst; }
				set { this._Amethyst = value; }
			}
			private IExtension extensionObject;
			
			global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
		
		/// <summary>
		/// Pairs a ResID with its ResourceSet. Only SCSpyReport.Res refers to this type.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name="Resource")]
		[global::System.Serializable()]
		public class Resource : IExtensible {
			
			/// <summary>
			/// This ResID is a ulong, while BattleBaseInfo.ResID is a uint. An unchecked cast
			/// between them keeps only the low 32 bits, so 4294967296 would become 0.
			/// </summary>
			private ulong _ResID;
			[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="ResID", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
			public ulong ResID {
				get { return this._ResID; }
				set { this._ResID = value; }
			}
			
			private SCSpyReport.ResourceSet _Res;
			[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="Res", DataFormat=global::ProtoBuf.DataFormat.Default)]
			public SCSpyReport.ResourceSet Res {
				get { return this._Res; }
				set { this._Res = value; }
			}
			private IExtension extensionObject;
			
			global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
		
		/// <summary>
		/// One entry of SCSpyReport.Defense, made of three uint varints: Id, Count and Pos.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name="DefenseTroop")]
		[global::System.Serializable()]
		public class DefenseTroop : IExtensible {
			
			private uint _Id;
			[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="Id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
			public uint Id {
				get { return this._Id; }
				set { this._Id = value; }
			}
			
			private uint _Count;
			[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="Count", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
			public uint Count {
				get { return this._Count; }
				set { this._Count = value; }
			}
			
			/// <summary>
			/// Pos is a plain unsigned number under tag 3, so values below 128 fit in one byte.
			/// </summary>
			private uint _Pos;
			[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="Pos", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
			public uint Pos {
				get { return this._Pos; }
				set { this._Pos = value; }
			}
			private IExtension extensionObject;
			
			global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
		/// <summary>
		/// Each nested class keeps its own extension store. Unknown fields inside a nested message
		/// stay with that nested object, not with SCSpyReport.
		/// </summary>
		private IExtension extensionObject;
		
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Every one of its seven members is a required singular nested message. Report embeds a
	/// complete SCBattleReport at tag 7, so this mail carries the battle data alongside its
	/// summaries.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="SCBattleReportMail")]
	[global::System.Serializable()]
	public class SCBattleReportMail : IExtensible {

		private PBReportBase _Base;
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="Base", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public PBReportBase Base {
			get { return this._Base; }
			set { this._Base = value; }
		}
		
		private SCBattleReportMail.BattleBaseInfo _Info;
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="Info", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public SCBattleReportMail.BattleBaseInfo Info {
			get { return this._Info; }
			set { this._Info = value; }
		}
		
		private SCBattleReportMail.SpoilsInfo _Spoil;
		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="Spoil", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public SCBattleReportMail.SpoilsInfo Spoil {
			get { return this._Spoil; }
			set { this._Spoil = value; }
		}
		
		private SCBattleReportMail.PartsInfo _Part;
		[global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="Part", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public SCBattleReportMail.PartsInfo Part {
			get { return this._Part; }
			set { this._Part = value; }
		}
		
		private SCBattleReportMail.BattleResInfo _Res;
		[global::ProtoBuf.ProtoMember(5, IsRequired=true, Name="Res", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public SCBattleReportMail.BattleResInfo Res {
			get { return this._Res; }
			set { this._Res = value; }
		}
		
		private SCBattleReportMail.TroopsLossInfo _Loss;
		[global::ProtoBuf.ProtoMember(6, IsRequired=true, Name="Loss", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public SCBattleReportMail.TroopsLossInfo Loss {
			get { return this._Loss; }
			set { this._Loss = value; }
		}
		
		/// <summary>
		/// Encoded length-delimited like the other nested members; its inner layout is set by
		/// SCBattleReport's own contract.
		/// </summary>
		private SCBattleReport _Report;
		[global::ProtoBuf.ProtoMember(7, IsRequired=true, Name="Report", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public SCBattleReport Report {
			get { return this._Report; }
			set { this._Report = value; }
		}
		
		/// <summary>
		/// Each ProtoEnum Value equals the C# value, so the wire number is the enum's integer, 0 to
		/// 5. Renumbering a member would change what stored reports decode to.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name="BType")]
		public enum BType {
			
			/// <summary>
			/// Zero is the default for a fresh BattleBaseInfo. Because BattleType is required, that
			/// 0 is still written.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="BTypeAttackBase", Value=0)]
			BTypeAttackBase = 0,
			
			[global::ProtoBuf.ProtoEnum(Name="BTypeAttackRes", Value=1)]
			BTypeAttackRes = 1,
			
			[global::ProtoBuf.ProtoEnum(Name="BTypeAttackResPlayer", Value=2)]
			BTypeAttackResPlayer = 2,
			
			[global::ProtoBuf.ProtoEnum(Name="BTypeBaseDef", Value=3)]
			BTypeBaseDef = 3,
			
			[global::ProtoBuf.ProtoEnum(Name="BTypeResDef", Value=4)]
			BTypeResDef = 4,
			
			[global::ProtoBuf.ProtoEnum(Name="BTypeLegionDef", Value=5)]
			BTypeLegionDef = 5,
		}
		
		[global::ProtoBuf.ProtoContract(Name="BattleBaseInfo")]
		[global::System.Serializable()]
		public class BattleBaseInfo : IExtensible {
			
			/// <summary>
			/// An enum with TwosComplement is written as the varint of its number. For example,
			/// BTypeResDef becomes tag byte 0x08, then 0x04.
			/// </summary>
			private SCBattleReportMail.BType _BattleType;
			[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="BattleType", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
			public SCBattleReportMail.BType BattleType {
				get { return this._BattleType; }
				set { this._BattleType = value; }
			}
			
			private uint _BattleX;
			[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="BattleX", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
			public uint BattleX {
				get { return this._BattleX; }
				set { this._BattleX = value; }
			}
			
			private uint _BattleY;
			[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="BattleY", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
			public uint BattleY {
				get { return this._BattleY; }
				set { this._BattleY = value; }
			}
			
			/// <summary>
			/// A uint code for the cell, stored as given. This class does not interpret it.
			/// </summary>
			private uint _BattleCellResType;
			[global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="BattleCellResType", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
			public uint BattleCellResType {
				get { return this._BattleCellResType; }
				set { this._BattleCellResType = value; }
			}
			
			/// <summary>
			/// The attacker and defender names here are separate copies from AtkerName and
			/// DefnserName in TroopsLossInfo. Filling one does not fill the other.
			/// </summary>
			private byte[] _AttackerName;
			[global::ProtoBuf.ProtoMember(5, IsRequired=true, Name="AttackerName", DataFormat=global::ProtoBuf.DataFormat.Default)]
			public byte[] AttackerName {
				get { return this._AttackerName; }
				set { this._AttackerName = value; }
			}
			
			private byte[] _AttackerArmy;
			[global::ProtoBuf.ProtoMember(6, IsRequired=true, Name="AttackerArmy", DataFormat=global::ProtoBuf.DataFormat.Default)]
			public byte[] AttackerArmy {
				get { return this._AttackerArmy; }
				set { this._AttackerArmy = value; }
			}
			
			private uint _AttackerX;
			[global::ProtoBuf.ProtoMember(7, IsRequired=true, Name="AttackerX", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
			public uint AttackerX {
				get { return this._AttackerX; }
				set { this._AttackerX = value; }
			}
			
			private uint _AttackerY;
			[global::ProtoBuf.ProtoMember(8, IsRequired=true, Name="AttackerY", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
			public uint AttackerY {
				get { return this._AttackerY; }
				set { this._AttackerY = value; }
			}
			
			private byte[] _DefenserName;
			[global::ProtoBuf.ProtoMember(9, IsRequired=true, Name="DefenserName", DataFormat=global::ProtoBuf.DataFormat.Default)]
			public byte[] DefenserName {
				get { return this._DefenserName; }
				set { this._DefenserName = value; }
			}
			
			private byte[] _DefenserArmy;
			[global::ProtoBuf.ProtoMember(10, IsRequired=true, Name="DefenserArmy", DataFormat=global::ProtoBuf.DataFormat.Default)]
			public byte[] DefenserArmy {
				get { return this._DefenserArmy; }
				set { this._DefenserArmy = value; }
			}
			
			/// <summary>
			/// DefenserLvl is an unsigned varint under tag 11, like the coordinate members around
			/// it.
			/// </summary>
			private uint _DefenserLvl;
			[global::ProtoBuf.ProtoMember(11, IsRequired=true, Name="DefenserLvl", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
			public uint DefenserLvl {
				get { return this._DefenserLvl; }
				set { this._DefenserLvl = value; }
			}
			
			private uint _AttackFromTerr;
			[global::ProtoBuf.ProtoMember(12, IsRequired=true, Name="AttackFromTerr", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
			public uint AttackFromTerr {
				get { return this._AttackFromTerr; }
				set { this._AttackFromTerr = value; }
			}
			
			private uint _DefenserTerr;
			[global::ProtoBuf.ProtoMember(13, IsRequired=true, Name="DefenserTerr", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
			public uint DefenserTerr {
				get { return this._DefenserTerr; }
				set { this._DefenserTerr = value; }
			}
			
			/// <summary>
			/// This ResID is a uint; see Resource.ResID for the ulong counterpart.
			/// </summary>
			private uint _ResID;
			[global::ProtoBuf.ProtoMember(14, IsRequired=true, Name="ResID", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
			public uint ResID {
				get { return this._ResID; }
				set { this._ResID = value; }
			}
			
			/// <summary>
			/// A bool is written as a varint 0 or 1. Because the member is required, false is still
			/// sent, as tag byte 0x78 then 0x00.
			/// </summary>
			private bool _BattleResult;
			[global::ProtoBuf.ProtoMember(15, IsRequired=true, Name="BattleResult", DataFormat=global::ProtoBuf.DataFormat.Default)]
			public bool BattleResult {
				get { return this._BattleResult; }
				set { this._BattleResult = value; }
			}
			
			/// <summary>
			/// Signed int with TwosComplement, not ZigZag: negative values are sign-extended to 64
			/// bits and take ten bytes. For example, -1 becomes nine 0xFF bytes then 0x01, while +1
			/// takes one byte. The tag itself needs two bytes, 0x80 0x01, because 16 exceeds 15.
			/// </summary>
			private int _Honor;
			[global::ProtoBuf.ProtoMember(16, IsRequired=true, Name="Honor", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
			public int Honor {
				get { return this._Honor; }
				set { this._Honor = value; }
			}
			
			/// <summary>
			/// Exploit is encoded the same way as Honor, so a negative value also costs ten bytes.
			/// </summary>
			private int _Exploit;
			[global::ProtoBuf.ProtoMember(17, IsRequired=true, Name="Exploit", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
			public int Exploit {
				get { return this._Exploit; }
				set { this._Exploit = value; }
			}
			private IExtension extensionObject;
			
			global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
		
		[global::ProtoBuf.ProtoContract(Name="SpoilsInfo")]
		[global::System.Serializable()]
		public class SpoilsInfo : IExtensible {
			/// <summary>
			/// Items is declared first but uses tag 3. protobuf-net writes members in tag order, so
			/// the output runs Prestige, Exp, then any Items entries. Decoded items are appended to
			/// this readonly list.
			/// </summary>
			private readonly List<PBItemData> _Items = new List<PBItemData>();
			[global::ProtoBuf.ProtoMember(3, Name="Items", DataFormat=global::ProtoBuf.DataFormat.Default)]
			public List<PBItemData> Items {
				get { return this._Items; }
			}
			
			/// <summary>
			/// Prestige and Exp are unsigned and required, so zero is still written for each.
			/// </summary>
			private uint _Prestige;
			[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="Prestige", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
			public uint Prestige {
				get { return this._Prestige; }
				set { this._Prestige = value; }
			}
			
			private uint _Exp;
			[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="Exp", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
			public uint Exp {
				get { return this._Exp; }
				set { this._Exp = value; }
			}
			private IExtension extensionObject;
			
			global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
		
		/// <summary>
		/// Atk and Def share the nested Info type, so both sides report the same four counters in
		/// the same tag layout.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name="PartsInfo")]
		[global::System.Serializable()]
		public class PartsInfo : IExtensible {
			
			private SCBattleReportMail.PartsInfo.Info _Atk;
			[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="Atk", DataFormat=global::ProtoBuf.DataFormat.Default)]
			public SCBattleReportMail.PartsInfo.Info Atk {
				get { return this._Atk; }
				set { this._Atk = value; }
			}
			
			private SCBattleReportMail.PartsInfo.Info _Def;
			[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="Def", DataFormat=global::ProtoBuf.DataFormat.Default)]
			public SCBattleReportMail.PartsInfo.Info Def {
				get { return this._Def; }
				set { this._Def = value; }
			}
			
			/// <summary>
			/// Four unsigned counters under tags 1 to 4, with the member name Strengh as given.
			/// </summary>
			[global::ProtoBuf.ProtoContract(Name="Info")]
			[global::System.Serializable()]
			public class Info : IExtensible {
				
				private uint _Class1Count;
				[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="Class1Count", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
				public uint Class1Count {
					get { return this._Class1Count; }
					set { this._Class1Count = value; }
				}
				
				private uint _Class2Count;
				[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="Class2Count", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
				public uint Class2Count {
					get { return this._Class2Count; }
					set { this._Class2Count = value; }
				}
				
				private uint _Class3Count;
				[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="Class3Count", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
				public uint Class3Count {
					get { return this._Class3Count; }
					set { this._Class3Count = value; }
				}
				
				private uint _Strengh;
				[global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="Strengh", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
				public uint Strengh {
					get { return this._Strengh; }
					set { this._Strengh = value; }
				}
				private IExtension extensionObject;
				
				global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
				{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			}
			private IExtension extensionObject;
			
			global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
		
		/// <summary>
		/// The same five names as ResourceSet, but as signed long. A negative amount costs ten
		/// bytes on the wire, as with Honor.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name="BattleResInfo")]
		[global::System.Serializable()]
		public class BattleResInfo : IExtensible {
			
			private long _Iron;
			[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="Iron", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
			public long Iron {
				get { return this._Iron; }
				set { this._Iron = value; }
			}
			
			private long _Nickel;
			[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="Nickel", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
			public long Nickel {
				get { return this._Nickel; }
				set { this._Nickel = value; }
			}
			
			private long _HeavyOil;
			[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="HeavyOil", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
			public long HeavyOil {
				get { return this._HeavyOil; }
				set { this._HeavyOil = value; }
			}
			
			private long _DU;
			[global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="DU", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
			public long DU {
				get { return this._DU; }
				set { this._DU = value; }
			}
			
			private long _Amethyst;
			[global::ProtoBuf.ProtoMember(5, IsRequired=true, Name="Amethyst", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
			public long Amethyst {
				get { return this._Amethyst; }
				set { this._Amethyst = value; }
			}
			private IExtension extensionObject;
			
			global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
		
		/// <summary>
		/// Two repeated PBTroopInfo lists at tags 1 and 2, plus two required name byte strings. The
		/// lists are readonly and are appended to on decode, and an empty list writes nothing.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name="TroopsLossInfo")]
		[global::System.Serializable()]
		public class TroopsLossInfo : IExtensible {
			
			private readonly List<PBTroopInfo> _AtkLoss = new List<PBTroopInfo>();
			[global::ProtoBuf.ProtoMember(1, Name="AtkLoss", DataFormat=global::ProtoBuf.DataFormat.Default)]
			public List<PBTroopInfo> AtkLoss {
				get { return this._AtkLoss; }
			}
			
			private readonly List<PBTroopInfo> _DefLoss = new List<PBTroopInfo>();
			[global::ProtoBuf.ProtoMember(2, Name="DefLoss", DataFormat=global::ProtoBuf.DataFormat.Default)]
			public List<PBTroopInfo> DefLoss {
				get { return this._DefLoss; }
			}
			
			/// <summary>
			/// AtkerName and DefnserName keep their spellings. The wire uses only tags 3 and 4, so
			/// correcting the C# names would not break decoding.
			/// </summary>
			private byte[] _AtkerName;
			[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="AtkerName", DataFormat=global::ProtoBuf.DataFormat.Default)]
			public byte[] AtkerName {
				get { return this._AtkerName; }
				set { this._AtkerName = value; }
			}
			
			private byte[] _DefnserName;
			[global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="DefnserName", DataFormat=global::ProtoBuf.DataFormat.Default)]
			public byte[] DefnserName {
				get { return this._DefnserName; }
				set { this._DefnserName = value; }
			}
			private IExtension extensionObject;
			
			global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
		/// <summary>
		/// Holds unknown fields at the SCBattleReportMail level only. Each nested part keeps its
		/// own.
		/// </summary>
		private IExtension extensionObject;
		
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// The one class here without a PBReportBase: an Index, a PBTroopInfo list and a 64-bit Load.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="SCActionTroopUpdate")]
	[global::System.Serializable()]
	public class SCActionTroopUpdate : IExtensible {
		
		/// <summary>
		/// Index is a required uint. Zero is written like any other value.
		/// </summary>
		private uint _Index;
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="Index", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public uint Index {
			get { return this._Index; }
			set { this._Index = value; }
		}
		
		/// <summary>
		/// A readonly list filled by appending on decode. It is empty when no tag 2 entries arrive.
		/// </summary>
		private readonly List<PBTroopInfo> _Troops = new List<PBTroopInfo>();
		[global::ProtoBuf.ProtoMember(2, Name="Troops", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public List<PBTroopInfo> Troops {
			get { return this._Troops; }
		}
		
		/// <summary>
		/// Load is an unsigned varint, up to ten bytes for large values.
		/// </summary>
		private ulong _Load;
		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="Load", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong Load {
			get { return this._Load; }
			set { this._Load = value; }
		}
		private IExtension extensionObject;
		
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// A PBReportBase plus an opaque byte string. Its layout matches SCOtherReport exactly, so
	/// bytes encoded as one decode as the other.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="SCReturnReport")]
	[global::System.Serializable()]
	public class SCReturnReport : IExtensible {
		
		private PBReportBase _Base;
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="Base", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public PBReportBase Base {
			get { return this._Base; }
			set { this._Base = value; }
		}
		
		/// <summary>
		/// Not parsed here. The bytes are carried length-delimited and handed to the caller
		/// unchanged.
		/// </summary>
		private byte[] _Info;
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="Info", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public byte[] Info {
			get { return this._Info; }
			set { this._Info = value; }
		}
		private IExtension extensionObject;
		
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Tags, types and required flags match SCReturnReport: tag 1 is a PBReportBase and tag 2 is
	/// raw bytes.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="SCOtherReport")]
	[global::System.Serializable()]
	public class SCOtherReport : IExtensible {
		
		private PBReportBase _Base;
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="Base", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public PBReportBase Base {
			get { return this._Base; }
			set { this._Base = value; }
		}
		
		private byte[] _Info;
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="Info", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public byte[] Info {
			get { return this._Info; }
			set { this._Info = value; }
		}
		/// <summary>
		/// Keeps any fields beyond tags 1 and 2, so re-encoding a decoded SCOtherReport preserves
		/// them.
		/// </summary>
		private IExtension extensionObject;
		
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
