/*
 * Seven required string fields, Account through Version, numbered 1 to 7 in declaration order;
 * protobuf-net writes each one as UTF-8 bytes after a tag and a varint length.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSLoginByAnySDK")]
	public partial class CSLoginByAnySDK : IExtensible
	{
		private string _Account;
		private string _Channel;
		private string _Uid;
		private string _LoginToken;
		private string _PushAccount;
		private string _PushToken;
		private string _Version;
		/// <summary>
		/// Field order in the class has no effect on the encoding; only the ProtoMember numbers do.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"Account", DataFormat = DataFormat.Default)]
		public string Account
		{
			get { return _Account; }
			set { _Account = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"Channel", DataFormat = DataFormat.Default)]
		public string Channel
		{
			get { return _Channel; }
			set { _Channel = value; }
		}
		[ProtoMember(3, IsRequired = true, Name=@"Uid", DataFormat = DataFormat.Default)]
		public string Uid
		{
			get { return _Uid; }
			set { _Uid = value; }
		}
		/// <summary>
		/// LoginToken's tag is 22; a token of 200 UTF-8 bytes gets the two-byte length C8 01,
		/// because lengths above 127 spill into a second varint byte.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name=@"LoginToken", DataFormat = DataFormat.Default)]
		public string LoginToken
		{
			get { return _LoginToken; }
			set { _LoginToken = value; }
		}
		[ProtoMember(5, IsRequired = true, Name=@"PushAccount", DataFormat = DataFormat.Default)]
		public string PushAccount
		{
			get { return _PushAccount; }
			set { _PushAccount = value; }
		}
		[ProtoMember(6, IsRequired = true, Name=@"PushToken", DataFormat = DataFormat.Default)]
		public string PushToken
		{
			get { return _PushToken; }
			set { _PushToken = value; }
		}
		[ProtoMember(7, IsRequired = true, Name=@"Version", DataFormat = DataFormat.Default)]
		public string Version
		{
			get { return _Version; }
			set { _Version = value; }
		}
		/// <summary>
		/// Holds unrecognized fields from a read so that re-serializing writes them back unchanged.
		/// </summary>
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
