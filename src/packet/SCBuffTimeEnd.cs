/*
 * Holds a single required EffectID, a varint under tag 1. IsRequired writes it even when it is
 * zero, so an EffectID of 0 still goes on the wire.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"SCBuffTimeEnd")]
	public partial class SCBuffTimeEnd : IExtensible
	{
		private uint _EffectID;
		[ProtoMember(1, IsRequired = true, Name=@"EffectID", DataFormat = DataFormat.TwosComplement)]
		public uint EffectID
		{
			get { return _EffectID; }
			set { _EffectID = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
