/*
 * Carries a code on tag 1 and a token string on tag 2 as a protobuf-net message.
 */
using System;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// Reply to CSGetKKToken with the voice chat token.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCGetKKTokenBack")]
	public partial class SCGetKKTokenBack : IExtensible
	{
		private uint _Code;
		/// <summary>
		/// Token goes on the wire as a length-prefixed UTF-8 string; both fields are required and
		/// written on every send.
		/// </summary>
		private string _Token;
		[ProtoMember(1, IsRequired = true, Name=@"Code", DataFormat = DataFormat.TwosComplement)]
		public uint Code
		{
			get { return _Code; }
			set { _Code = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"Token", DataFormat = DataFormat.Default)]
		public string Token
		{
			get { return _Token; }
			set { _Token = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
