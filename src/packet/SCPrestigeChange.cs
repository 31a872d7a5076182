/*
 * Sends one Prestige value as a protobuf-net message. It is a ulong varint, so values beyond the
 * uint range still fit, using at most ten bytes.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"SCPrestigeChange")]
	public partial class SCPrestigeChange : IExtensible
	{
		private ulong _Prestige;
		[ProtoMember(1, IsRequired = true, Name=@"Prestige", DataFormat = DataFormat.TwosComplement)]
		public ulong Prestige
		{
			get { return _Prestige; }
			set { _Prestige = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
