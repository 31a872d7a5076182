/*
 * A protobuf-net message of five required unsigned counters at fields 1 to 5, with no nested types
 * or lists. The class does not check that a not-read count stays at or below its matching total.
 */
using System;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// Login snapshot of the mailbox counters.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCRoleMailInfo")]
	public partial class SCRoleMailInfo : IExtensible
	{
		/// <summary>
		/// Because every counter is required, all five are written even at 0, so the smallest
		/// encoding is ten bytes: one key byte and one value byte per field.
		/// </summary>
		private uint _MailAptAllCount;
		private uint _MailAptNotReadCount;
		private uint _ReportAllCount;
		private uint _ReportNotReadCount;
		private uint _MailSendAllCount;
		[ProtoMember(1, IsRequired = true, Name=@"MailAptAllCount", DataFormat = DataFormat.TwosComplement)]
		public uint MailAptAllCount
		{
			get { return _MailAptAllCount; }
			set { _MailAptAllCount = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"MailAptNotReadCount", DataFormat = DataFormat.TwosComplement)]
		public uint MailAptNotReadCount
		{
			get { return _MailAptNotReadCount; }
			set { _MailAptNotReadCount = value; }
		}
		[ProtoMember(3, IsRequired = true, Name=@"ReportAllCount", DataFormat = DataFormat.TwosComplement)]
		public uint ReportAllCount
		{
			get { return _ReportAllCount; }
			set { _ReportAllCount = value; }
		}
		[ProtoMember(4, IsRequired = true, Name=@"ReportNotReadCount", DataFormat = DataFormat.TwosComplement)]
		public uint ReportNotReadCount
		{
			get { return _ReportNotReadCount; }
			set { _ReportNotReadCount = value; }
		}
		[ProtoMember(5, IsRequired = true, Name=@"MailSendAllCount", DataFormat = DataFormat.TwosComplement)]
		public uint MailSendAllCount
		{
			get { return _MailSendAllCount; }
			set { _MailSendAllCount = value; }
		}
		/// <summary>
		/// Holds unknown payload fields so they survive a re-serialize.
		/// </summary>
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
