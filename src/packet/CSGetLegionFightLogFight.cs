/*
 * Wraps a single required ulong, Idx, as varint field 1; values from 0 to 127 fit in one byte,
 * while the largest ulong needs ten.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSGetLegionFightLogFight")]
	public partial class CSGetLegionFightLogFight : IExtensible
	{
		private ulong _Idx;
		[ProtoMember(1, IsRequired = true, Name=@"Idx", DataFormat = DataFormat.TwosComplement)]
		public ulong Idx
		{
			get { return _Idx; }
			set { _Idx = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
