/*
 * Login payload of eight required protobuf-net fields, numbered 1 to 8 in declaration order: seven
 * strings plus Equipment, a raw byte array. Strings go out UTF-8 encoded and length-prefixed,
 * while Equipment's bytes are written as they are behind a length, so whoever fills it decides
 * their format.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSLogin")]
	public partial class CSLogin : IExtensible
	{
		private string _Account;
		private string _Password;
		private byte[] _Equipment;
		private string _PushAccount;
		private string _Token;
		private string _Platform;
		private string _Version;
		private string _ExtInfo;
		/// <summary>
		/// The ProtoMember numbers, not the names, identify members on the wire, so renumbering any
		/// of them breaks compatibility with encoded data.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"Account", DataFormat = DataFormat.Default)]
		public string Account
		{
			get { return _Account; }
			set { _Account = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"Password", DataFormat = DataFormat.Default)]
		public string Password
		{
			get { return _Password; }
			set { _Password = value; }
		}
		/// <summary>
		/// Unlike the string fields, Equipment gets no text encoding; a 16-byte array becomes tag
		/// 1A, length 10, then the 16 bytes.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name=@"Equipment", DataFormat = DataFormat.Default)]
		public byte[] Equipment
		{
			get { return _Equipment; }
			set { _Equipment = value; }
		}
		[ProtoMember(4, IsRequired = true, Name=@"PushAccount", DataFormat = DataFormat.Default)]
		public string PushAccount
		{
			get { return _PushAccount; }
			set { _PushAccount = value; }
		}
		[ProtoMember(5, IsRequired = true, Name=@"Token", DataFormat = DataFormat.Default)]
		public string Token
		{
			get { return _Token; }
			set { _Token = value; }
		}
		[ProtoMember(6, IsRequired = true, Name=@"Platform", DataFormat = DataFormat.Default)]
		public string Platform
		{
			get { return _Platform; }
			set { _Platform = value; }
		}
		[ProtoMember(7, IsRequired = true, Name=@"Version", DataFormat = DataFormat.Default)]
		public string Version
		{
			get { return _Version; }
			set { _Version = value; }
		}
		[ProtoMember(8, IsRequired = true, Name=@"ExtInfo", DataFormat = DataFormat.Default)]
		public string ExtInfo
		{
			get { return _ExtInfo; }
			set { _ExtInfo = value; }
		}
		/// <summary>
		/// protobuf-net stores here any fields it reads that have no matching member, creating the
		/// object only when needed.
		/// </summary>
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
