/*
 * Carries a list of PBMailAccept messages on repeated tag 1 and nothing else.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// A page of received mail, reply to CSLastMail.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCLastAcceptMail")]
	public partial class SCLastAcceptMail : IExtensible
	{
		/// <summary>
		/// Readonly and never null: an empty page writes no bytes for tag 1 and reads back as an
		/// empty list.
		/// </summary>
		private readonly List<PBMailAccept> _MailApt = new List<PBMailAccept>();
		[ProtoMember(1, Name=@"MailApt", DataFormat = DataFormat.Default)]
		public List<PBMailAccept> MailApt
		{
			get { return _MailApt; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
