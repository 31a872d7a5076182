/*
 * Answers a boss fight with Code, TotalHurt, AtkCnt, CD and the battle Report. All five fields are
 * required, so each is written even at zero, whatever Code says.
 */
using System;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// Reply to CSBossFight with the battle to play.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCBossFightBack")]
	public partial class SCBossFightBack : IExtensible
	{
		private ProtoErrorCode _Code;
		/// <summary>
		/// Unsigned 64-bit, up to 18446744073709551615, so it holds totals beyond the 32-bit range
		/// of AtkCnt.
		/// </summary>
		private ulong _TotalHurt;
		private uint _AtkCnt;
		/// <summary>
		/// A signed long written as a plain varint; a negative CD would cost ten bytes.
		/// </summary>
		private long _CD;
		/// <summary>
		/// A nested SCBattleReport, embedded length-prefixed under key 0x2A.
		/// </summary>
		private SCBattleReport _Report;
		[ProtoMember(1, IsRequired = true, Name=@"Code", DataFormat = DataFormat.TwosComplement)]
		public ProtoErrorCode Code
		{
			get { return _Code; }
			set { _Code = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"TotalHurt", DataFormat = DataFormat.TwosComplement)]
		public ulong TotalHurt
		{
			get { return _TotalHurt; }
			set { _TotalHurt = value; }
		}
		[ProtoMember(3, IsRequired = true, Name=@"AtkCnt", DataFormat = DataFormat.TwosComplement)]
		public uint AtkCnt
		{
			get { return _AtkCnt; }
			set { _AtkCnt = value; }
		}
		[ProtoMember(4, IsRequired = true, Name=@"CD", DataFormat = DataFormat.TwosComplement)]
		public long CD
		{
			get { return _CD; }
			set { _CD = value; }
		}
		[ProtoMember(5, IsRequired = true, Name=@"Report", DataFormat = DataFormat.Default)]
		public SCBattleReport Report
		{
			get { return _Report; }
			set { _Report = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
