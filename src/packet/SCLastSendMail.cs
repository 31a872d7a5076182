/*
 * Carries a list of PBMailSend messages on repeated tag 1 and nothing else.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// A page of sent mail, reply to CSLastMail.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCLastSendMail")]
	public partial class SCLastSendMail : IExtensible
	{
		/// <summary>
		/// Readonly and never null: an empty page writes no bytes for tag 1 and reads back as an
		/// empty list.
		/// </summary>
		private readonly List<PBMailSend> _MailSnd = new List<PBMailSend>();
		[ProtoMember(1, Name=@"MailSnd", DataFormat = DataFormat.Default)]
		public List<PBMailSend> MailSnd
		{
			get { return _MailSnd; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
