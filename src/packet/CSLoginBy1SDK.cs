/*
 * Carries a client-to-server login request as a protobuf-net contract. Five required strings
 * identify the channel, the user, the session and the push registration, and four optional strings
 * add channel naming, extra info and a version. The serializer matches each property by its tag
 * number, 1 to 9, not by its name, so those numbers fix the wire layout. Fields that this contract
 * does not know are kept in the extension object when a message is read, so they survive a
 * re-send.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSLoginBy1SDK")]
	public partial class CSLoginBy1SDK : IExtensible
	{
		/// <summary>
		/// Required string fields start as null and hold that until the caller assigns them.
		/// </summary>
		private string _Channel;
		private string _UID;
		private string _Session;
		private string _PushAccount;
		private string _PushToken;
		/// <summary>
		/// Optional fields start as string.Empty, which equals their DefaultValue, so a field left
		/// untouched is omitted from the encoded message.
		/// </summary>
		private string _ChannelName = string.Empty;
		private string _SubChannelName = string.Empty;
		private string _ExtInfo = string.Empty;
		private string _Version = string.Empty;
		/// <summary>
		/// With IsRequired, the serializer writes this tag even when the value is the default.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"Channel", DataFormat = DataFormat.Default)]
		public string Channel
		{
			get { return _Channel; }
			set { _Channel = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"UID", DataFormat = DataFormat.Default)]
		public string UID
		{
			get { return _UID; }
			set { _UID = value; }
		}
		[ProtoMember(3, IsRequired = true, Name=@"Session", DataFormat = DataFormat.Default)]
		public string Session
		{
			get { return _Session; }
			set { _Session = value; }
		}
		[ProtoMember(4, IsRequired = true, Name=@"PushAccount", DataFormat = DataFormat.Default)]
		public string PushAccount
		{
			get { return _PushAccount; }
			set { _PushAccount = value; }
		}
		[ProtoMember(5, IsRequired = true, Name=@"PushToken", DataFormat = DataFormat.Default)]
		public string PushToken
		{
			get { return _PushToken; }
			set { _PushToken = value; }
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
		/// <summary>
		/// Holds unknown fields read from the wire; Extensible.GetExtensionObject creates it
		/// lazily, and only when createIfMissing is true.
		/// </summary>
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
