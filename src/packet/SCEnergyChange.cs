/*
 * Carries a required Energy uint and a required RTime long as tags 1 and 2. Both are varints and
 * are written even when zero.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"SCEnergyChange")]
	public partial class SCEnergyChange : IExtensible
	{
		private uint _Energy;
		/// <summary>
		/// A negative RTime takes a ten-byte varint under TwosComplement.
		/// </summary>
		private long _RTime;
		[ProtoMember(1, IsRequired = true, Name=@"Energy", DataFormat = DataFormat.TwosComplement)]
		public uint Energy
		{
			get { return _Energy; }
			set { _Energy = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"RTime", DataFormat = DataFormat.TwosComplement)]
		public long RTime
		{
			get { return _RTime; }
			set { _RTime = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
