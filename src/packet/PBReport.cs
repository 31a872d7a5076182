/*
 * Wraps four optional nested report messages, each null by default and written only when set. To
 * find the part a report holds, test the four properties for null in turn.
 */
using System;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// One report of the report mailbox: exactly one of the four parts is present, the others are left out (null).
	/// </summary>
	[Serializable, ProtoContract(Name=@"PBReport")]
	public partial class PBReport : IExtensible
	{
		/// <summary>
		/// Starting at null and matching DefaultValue(null), an unset part is left out entirely; a
		/// report with only Spy set writes just field 2 (key 0x12).
		/// </summary>
		private SCBattleReportMail _Battle = null;
		private SCSpyReport _Spy = null;
		private SCReturnReport _Return = null;
		private SCOtherReport _Other = null;
		[global::System.ComponentModel.DefaultValue(null)]
		[ProtoMember(1, IsRequired = false, Name=@"Battle", DataFormat = DataFormat.Default)]
		public SCBattleReportMail Battle
		{
			get { return _Battle; }
			set { _Battle = value; }
		}
		[global::System.ComponentModel.DefaultValue(null)]
		[ProtoMember(2, IsRequired = false, Name=@"Spy", DataFormat = DataFormat.Default)]
		public SCSpyReport Spy
		{
			get { return _Spy; }
			set { _Spy = value; }
		}
		[global::System.ComponentModel.DefaultValue(null)]
		[ProtoMember(3, IsRequired = false, Name=@"Return", DataFormat = DataFormat.Default)]
		public SCReturnReport Return
		{
			get { return _Return; }
			set { _Return = value; }
		}
		[global::System.ComponentModel.DefaultValue(null)]
		[ProtoMember(4, IsRequired = false, Name=@"Other", DataFormat = DataFormat.Default)]
		public SCOtherReport Other
		{
			get { return _Other; }
			set { _Other = value; }
		}
		/// <summary>
		/// Stores any field numbered other than 1 to 4 that arrives in a report, so re-encoding
		/// keeps it.
		/// </summary>
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
