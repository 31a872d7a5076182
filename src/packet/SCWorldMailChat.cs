/*
 * Carries a battle report shared in world chat: the PBChatBase header under tag 1, text content as
 * raw bytes under tag 2, and the full SCBattleReportMail message nested under tag 3.
 */
using System;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// A battle report shared in the world chat.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCWorldMailChat")]
	public partial class SCWorldMailChat : IExtensible
	{
		private PBChatBase _Base;
		private byte[] _Content;
		/// <summary>
		/// The whole report is nested here, so it arrives inside the chat line itself; its own
		/// fields decode with it in one pass.
		/// </summary>
		private SCBattleReportMail _Mail;
		[ProtoMember(1, IsRequired = true, Name=@"Base", DataFormat = DataFormat.Default)]
		public PBChatBase Base
		{
			get { return _Base; }
			set { _Base = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"Content", DataFormat = DataFormat.Default)]
		public byte[] Content
		{
			get { return _Content; }
			set { _Content = value; }
		}
		[ProtoMember(3, IsRequired = true, Name=@"Mail", DataFormat = DataFormat.Default)]
		public SCBattleReportMail Mail
		{
			get { return _Mail; }
			set { _Mail = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
