/*
 * Protobuf-net message with one required uint, MailIdx, as varint field 1.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSArmyMailChat")]
	public partial class CSArmyMailChat : IExtensible
	{
		private uint _MailIdx;
		/// <summary>
		/// IsRequired keeps a MailIdx of 0 on the wire instead of omitting it as a default.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"MailIdx", DataFormat = DataFormat.TwosComplement)]
		public uint MailIdx
		{
			get { return _MailIdx; }
			set { _MailIdx = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
