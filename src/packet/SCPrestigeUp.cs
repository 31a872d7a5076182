/*
 * Holds one required uint PrestigeLvl as a protobuf-net message. A value of 300, for example,
 * takes two varint bytes after the one-byte tag for field 1.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"SCPrestigeUp")]
	public partial class SCPrestigeUp : IExtensible
	{
		private uint _PrestigeLvl;
		[ProtoMember(1, IsRequired = true, Name=@"PrestigeLvl", DataFormat = DataFormat.TwosComplement)]
		public uint PrestigeLvl
		{
			get { return _PrestigeLvl; }
			set { _PrestigeLvl = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
