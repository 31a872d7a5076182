/*
 * Pairs a required ActIdx with a required State, varints under tags 1 and 2. State uses the
 * PBDefenseState type that SCChangeBeDefenseStateBack also carries.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"SCDefenseTroopStateChange")]
	public partial class SCDefenseTroopStateChange : IExtensible
	{
		private uint _ActIdx;
		private PBDefenseState _State;
		[ProtoMember(1, IsRequired = true, Name=@"ActIdx", DataFormat = DataFormat.TwosComplement)]
		public uint ActIdx
		{
			get { return _ActIdx; }
			set { _ActIdx = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"State", DataFormat = DataFormat.TwosComplement)]
		public PBDefenseState State
		{
			get { return _State; }
			set { _State = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
