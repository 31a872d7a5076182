/*
 * Reports a boss activity state change through three required fields: the new State, its
 * StateEndTime and BossLvl.
 */
using System;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// The legion boss activity changed state; StateEndTime is the countdown of the new state.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCActBossStateChange")]
	public partial class SCActBossStateChange : IExtensible
	{
		private PBBossActState _State;
		/// <summary>
		/// A signed long written as a plain varint: a value below 128 takes one byte, and a
		/// negative one takes ten.
		/// </summary>
		private long _StateEndTime;
		/// <summary>
		/// Required, so BossLvl = 0 is still sent as 0x18 0x00.
		/// </summary>
		private uint _BossLvl;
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
		[ProtoMember(3, IsRequired = true, Name=@"BossLvl", DataFormat = DataFormat.TwosComplement)]
		public uint BossLvl
		{
			get { return _BossLvl; }
			set { _BossLvl = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
