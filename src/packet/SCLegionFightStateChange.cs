/*
 * Carries a PBLegionFightState value and a Time as two required varints on tags 1 and 2.
 */
using System;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// The legion war changed state; Time is the countdown of the new state.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCLegionFightStateChange")]
	public partial class SCLegionFightStateChange : IExtensible
	{
		/// <summary>
		/// The enum is written as its number with TwosComplement; the property keeps the lowercase
		/// name state, which is also its wire name.
		/// </summary>
		private PBLegionFightState _state;
		private long _Time;
		[ProtoMember(1, IsRequired = true, Name=@"state", DataFormat = DataFormat.TwosComplement)]
		public PBLegionFightState state
		{
			get { return _state; }
			set { _state = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"Time", DataFormat = DataFormat.TwosComplement)]
		public long Time
		{
			get { return _Time; }
			set { _Time = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
