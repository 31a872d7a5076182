/*
 * Carries an ActIdx and a State as two required unsigned varints on tags 1 and 2.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"SCLegionFightActStateChange")]
	public partial class SCLegionFightActStateChange : IExtensible
	{
		private uint _ActIdx;
		/// <summary>
		/// State is a raw uint here, not an enum, so any number the sender puts in reaches the
		/// reader unchanged.
		/// </summary>
		private uint _State;
		[ProtoMember(1, IsRequired = true, Name=@"ActIdx", DataFormat = DataFormat.TwosComplement)]
		public uint ActIdx
		{
			get { return _ActIdx; }
			set { _ActIdx = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"State", DataFormat = DataFormat.TwosComplement)]
		public uint State
		{
			get { return _State; }
			set { _State = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
