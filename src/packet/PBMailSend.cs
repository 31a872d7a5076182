/*
 * Pairs the shared mail fields with the recipient bytes; protobuf-net treats both fields as
 * required.
 */
using System;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// A sent mail with its recipient.
	/// </summary>
	[Serializable, ProtoContract(Name=@"PBMailSend")]
	public partial class PBMailSend : IExtensible
	{
		/// <summary>
		/// A nested message, written as field 1 with a length prefix and the encoded PBMailBaseInfo
		/// inside.
		/// </summary>
		private PBMailBaseInfo _Base;
		private byte[] _To;
		[ProtoMember(1, IsRequired = true, Name=@"Base", DataFormat = DataFormat.Default)]
		public PBMailBaseInfo Base
		{
			get { return _Base; }
			set { _Base = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"To", DataFormat = DataFormat.Default)]
		public byte[] To
		{
			get { return _To; }
			set { _To = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
