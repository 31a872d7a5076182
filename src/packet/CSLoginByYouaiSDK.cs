/*
 * Encodes a login request whose credentials come as four required strings: user type, open id,
 * timestamp and server sign. Six optional strings follow for push registration, channel names,
 * extra info and version. protobuf-net reads and writes the class by the tag numbers on its
 * properties, 1 to 10. Reordering the properties is therefore harmless, but changing a tag breaks
 * compatibility with the peer. Unknown fields survive a read-and-write cycle through the extension
 * object.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSLoginByYouaiSDK")]
	public partial class CSLoginByYouaiSDK : IExtensible
	{
		private string _UserType;
		private string _OpenId;
		/// <summary>
		/// Timestamp is carried as a string, not a number, so its format is whatever the sender
		/// puts in; nothing in this class parses it.
		/// </summary>
		private string _Timestamp;
		private string _ServerSign;
		/// <summary>
		/// Unlike the other SDK login request, push account and push token are optional here and
		/// default to string.Empty, so they are omitted when unset.
		/// </summary>
		private string _PushAccount = string.Empty;
		private string _PushToken = string.Empty;
		private string _ChannelName = string.Empty;
		private string _SubChannelName = string.Empty;
		private string _ExtInfo = string.Empty;
		private string _Version = string.Empty;
		/// <summary>
		/// Tags 1 to 4 are required, so the serializer writes them even when they hold their
		/// default values.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"UserType", DataFormat = DataFormat.Default)]
		public string UserType
		{
			get { return _UserType; }
			set { _UserType = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"OpenId", DataFormat = DataFormat.Default)]
		public string OpenId
		{
			get { return _OpenId; }
			set { _OpenId = value; }
		}
		[ProtoMember(3, IsRequired = true, Name=@"Timestamp", DataFormat = DataFormat.Default)]
		public string Timestamp
		{
			get { return _Timestamp; }
			set { _Timestamp = value; }
		}
		[ProtoMember(4, IsRequired = true, Name=@"ServerSign", DataFormat = DataFormat.Default)]
		public string ServerSign
		{
			get { return _ServerSign; }
			set { _ServerSign = value; }
		}
		[global::System.ComponentModel.DefaultValue("")]
		[ProtoMember(5, IsRequired = false, Name=@"PushAccount", DataFormat = DataFormat.Default)]
		public string PushAccount
		{
			get { return _PushAccount; }
			set { _PushAccount = value; }
		}
		[global::System.ComponentModel.DefaultValue("")]
		[ProtoMember(6, IsRequired = false, Name=@"PushToken", DataFormat = DataFormat.Default)]
		public string PushToken
		{
			get { return _PushToken; }
			set { _PushToken = value; }
		}
		[global::System.ComponentModel.DefaultValue("")]
		[ProtoMember(7, IsRequired = false, Name=@"ChannelName", DataFormat = DataFormat.Default)]
		public string ChannelName
		{
			get { return _ChannelName; }
			set { _ChannelName = value; }
		}
		[global::System.ComponentModel.DefaultValue("")]
		[ProtoMember(8, IsRequired = false, Name=@"SubChannelName", DataFormat = DataFormat.Default)]
		public string SubChannelName
		{
			get { return _SubChannelName; }
			set { _SubChannelName = value; }
		}
		[global::System.ComponentModel.DefaultValue("")]
		[ProtoMember(9, IsRequired = false, Name=@"ExtInfo", DataFormat = DataFormat.Default)]
		public string ExtInfo
		{
			get { return _ExtInfo; }
			set { _ExtInfo = value; }
		}
		[global::System.ComponentModel.DefaultValue("")]
		[ProtoMember(10, IsRequired = false, Name=@"Version", DataFormat = DataFormat.Default)]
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
