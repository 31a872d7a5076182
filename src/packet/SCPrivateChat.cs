/*
 * Pairs a nested PBChatBase message with raw Content bytes. The base is written length-delimited
 * under field 1, and the content is written as bytes under field 2.
 */
using System;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// A private chat line to this role.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCPrivateChat")]
	public partial class SCPrivateChat : IExtensible
	{
		private PBChatBase _Base;
		/// <summary>
		/// Raw bytes, not a string; decoding them into text is up to the reader of this message.
		/// </summary>
		private byte[] _Content;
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
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
