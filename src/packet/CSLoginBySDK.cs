/*
 * Six required strings, Channel through ExtInfo, as length-delimited fields 1 to 6; unlike
 * CSLogin, this contract has no Account or Password field.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSLoginBySDK")]
	public partial class CSLoginBySDK : IExtensible
	{
		private string _Channel;
		private string _PlatformParam;
		private string _PushAccount;
		private string _PushToken;
		private string _Version;
		private string _ExtInfo;
		[ProtoMember(1, IsRequired = true, Name=@"Channel", DataFormat = DataFormat.Default)]
		public string Channel
		{
			get { return _Channel; }
			set { _Channel = value; }
		}
		/// <summary>
		/// PlatformParam is opaque to this contract: protobuf-net only UTF-8 encodes it under tag
		/// 12, preceded by its byte length.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name=@"PlatformParam", DataFormat = DataFormat.Default)]
		public string PlatformParam
		{
			get { return _PlatformParam; }
			set { _PlatformParam = value; }
		}
		[ProtoMember(3, IsRequired = true, Name=@"PushAccount", DataFormat = DataFormat.Default)]
		public string PushAccount
		{
			get { return _PushAccount; }
			set { _PushAccount = value; }
		}
		[ProtoMember(4, IsRequired = true, Name=@"PushToken", DataFormat = DataFormat.Default)]
		public string PushToken
		{
			get { return _PushToken; }
			set { _PushToken = value; }
		}
		[ProtoMember(5, IsRequired = true, Name=@"Version", DataFormat = DataFormat.Default)]
		public string Version
		{
			get { return _Version; }
			set { _Version = value; }
		}
		/// <summary>
		/// ExtInfo, field 6, is tagged 32 on the wire.
		/// </summary>
		[ProtoMember(6, IsRequired = true, Name=@"ExtInfo", DataFormat = DataFormat.Default)]
		public string ExtInfo
		{
			get { return _ExtInfo; }
			set { _ExtInfo = value; }
		}
		/// <summary>
		/// Filled lazily by protobuf-net with any fields it reads but cannot map, and written back
		/// when the message is re-serialized.
		/// </summary>
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
