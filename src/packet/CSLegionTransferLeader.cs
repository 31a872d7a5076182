/*
 * Carries ToID as required ulong field 1; IsRequired forces it onto the wire, so a zero ToID is
 * sent as 08 00.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSLegionTransferLeader")]
	public partial class CSLegionTransferLeader : IExtensible
	{
		private ulong _ToID;
		[ProtoMember(1, IsRequired = true, Name=@"ToID", DataFormat = DataFormat.TwosComplement)]
		public ulong ToID
		{
			get { return _ToID; }
			set { _ToID = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
