/*
 * Describes a login request that resumes by a session string, as a protobuf-net contract with one
 * required field and eight optional ones. Session is tag 1 and is always written. Tags 2 to 9
 * carry an opaque Equipment byte array and strings for push account, token, platform, channel
 * names, extra info and version. An optional member is written only when it differs from its
 * DefaultValue, so leaving members untouched keeps the message short. Fields that the contract
 * does not know are kept in the extension object.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSLoginBySession")]
	public partial class CSLoginBySession : IExtensible
	{
		private string _Session;
		/// <summary>
		/// Equipment is raw bytes, sent length-prefixed and not interpreted here; null matches its
		/// DefaultValue, so it is omitted until set.
		/// </summary>
		private byte[] _Equipment = null;
		/// <summary>
		/// These strings start at string.Empty, the same as their DefaultValue, so an empty value
		/// and an unset one both encode as an absent tag.
		/// </summary>
		private string _PushAccount = string.Empty;
		private string _Token = string.Empty;
		private string _Platform = string.Empty;
		private string _ChannelName = string.Empty;
		private string _SubChannelName = string.Empty;
		private string _ExtInfo = string.Empty;
		private string _Version = string.Empty;
		/// <summary>
		/// Tag 1 is the only required member here, so Session is written even when it holds its
		/// default value.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"Session", DataFormat = DataFormat.Default)]
		public string Session
		{
			get { return _Session; }
			set { _Session = value; }
		}
		[global::System.ComponentModel.DefaultValue(null)]
		[ProtoMember(2, IsRequired = false, Name=@"Equipment", DataFormat = DataFormat.Default)]
		public byte[] Equipment
		{
			get { return _Equipment; }
			set { _Equipment = value; }
		}
		[global::System.ComponentModel.DefaultValue("")]
		[ProtoMember(3, IsRequired = false, Name=@"PushAccount", DataFormat = DataFormat.Default)]
		public string PushAccount
		{
			get { return _PushAccount; }
			set { _PushAccount = value; }
		}
		[global::System.ComponentModel.DefaultValue("")]
		[ProtoMember(4, IsRequired = false, Name=@"Token", DataFormat = DataFormat.Default)]
		public string Token
		{
			get { return _Token; }
			set { _Token = value; }
		}
		[global::System.ComponentModel.DefaultValue("")]
		[ProtoMember(5, IsRequired = false, Name=@"Platform", DataFormat = DataFormat.Default)]
		public string Platform
		{
			get { return _Platform; }
			set { _Platform = value; }
		}
		[global::System.ComponentModel.DefaultValue("")]
		[ProtoMember(6, IsRequired = false, Name=@"ChannelName", DataFormat = DataFormat.Default)]
		public string ChannelName
		{
			get { return _ChannelName; }
			set { _ChannelName = value; }
		}
		[global::System.ComponentModel.DefaultValue("")]
		[ProtoMember(7, IsRequired = false, Name=@"SubChannelName", DataFormat = DataFormat.Default)]
		public string SubChannelName
		{
			get { return _SubChannelName; }
			set { _SubChannelName = value; }
		}
		[global::System.ComponentModel.DefaultValue("")]
		[ProtoMember(8, IsRequired = false, Name=@"ExtInfo", DataFormat = DataFormat.Default)]
		public string ExtInfo
		{
			get { return _ExtInfo; }
			set { _ExtInfo = value; }
		}
		[global::System.ComponentModel.DefaultValue("")]
		[ProtoMember(9, IsRequired = false, Name=@"Version", DataFormat = DataFormat.Default)]
		public string Version
		{
			get { return _Version; }
			set { _Version = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
