/*
 * Pairs a MailType enum as field 1 with an unsigned Page number as field 2; protobuf-net writes
 * the enum as the varint of its numeric value.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSLastMail")]
	public partial class CSLastMail : IExtensible
	{
		private MailType _Type;
		private uint _Page;
		/// <summary>
		/// Because IsRequired is set, Send (0) is still written, giving 08 00 rather than nothing.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"Type", DataFormat = DataFormat.TwosComplement)]
		public MailType Type
		{
			get { return _Type; }
			set { _Type = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"Page", DataFormat = DataFormat.TwosComplement)]
		public uint Page
		{
			get { return _Page; }
			set { _Page = value; }
		}
		/// <summary>
		/// The mailbox to page through, numbered as UILogic.EMailType.
		/// </summary>
		[global::System.Serializable, ProtoContract(Name=@"MailType")]
		public enum MailType
		{
			
			[ProtoEnum(Name=@"Send", Value=0)]
			Send = 0,
			
			[ProtoEnum(Name=@"Accept", Value=1)]
			Accept = 1,
			
			/// <summary>
			/// The numbers travel on the wire, not the names, so renumbering any member breaks
			/// agreement with the other side.
			/// </summary>
			[ProtoEnum(Name=@"Report", Value=2)]
			Report = 2
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
