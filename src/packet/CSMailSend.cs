/*
 * Sends a mail with a recipient, an optional title and a body, all as raw byte arrays rather than
 * strings, so the text encoding is left to the sender and the receiver.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSMailSend")]
	public partial class CSMailSend : IExtensible
	{
		private byte[] _To;
		/// <summary>
		/// Title starts as null, equal to its DefaultValue, so it is omitted unless assigned.
		/// </summary>
		private byte[] _Title = null;
		private byte[] _Content;
		[ProtoMember(1, IsRequired = true, Name=@"To", DataFormat = DataFormat.Default)]
		public byte[] To
		{
			get { return _To; }
			set { _To = value; }
		}
		[global::System.ComponentModel.DefaultValue(null)]
		[ProtoMember(2, IsRequired = false, Name=@"Title", DataFormat = DataFormat.Default)]
		public byte[] Title
		{
			get { return _Title; }
			set { _Title = value; }
		}
		[ProtoMember(3, IsRequired = true, Name=@"Content", DataFormat = DataFormat.Default)]
		public byte[] Content
		{
			get { return _Content; }
			set { _Content = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
