/*
 * Carries a list of PBReport messages on repeated tag 1 and nothing else.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// A page of report mail, reply to CSLastMail.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCLastReportMail")]
	public partial class SCLastReportMail : IExtensible
	{
		/// <summary>
		/// Readonly and never null: an empty page writes no bytes for tag 1 and reads back as an
		/// empty list.
		/// </summary>
		private readonly List<PBReport> _Reports = new List<PBReport>();
		[ProtoMember(1, Name=@"Reports", DataFormat = DataFormat.Default)]
		public List<PBReport> Reports
		{
			get { return _Reports; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
