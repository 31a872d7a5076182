/*
 * One required signed int, Energy, as field 1 in TwosComplement form; positive values stay
 * compact, but -1 takes ten bytes because it is sign-extended.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"GMEnergyChange")]
	public partial class GMEnergyChange : IExtensible
	{
		private int _Energy;
		[ProtoMember(1, IsRequired = true, Name=@"Energy", DataFormat = DataFormat.TwosComplement)]
		public int Energy
		{
			get { return _Energy; }
			set { _Energy = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
