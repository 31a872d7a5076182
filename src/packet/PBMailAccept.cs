using System;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// A received mail with its sender and optional attachment.
	/// </summary>
	[Serializable, ProtoContract(Name=@"PBMailAccept")]
	public partial class PBMailAccept : IExtensible
	{
		private PBMailBaseInfo _Base;
		private byte[] _From;
		private PBMailItem _Items = null;
		[ProtoMember(1, IsRequired = true, Name=@"Base", DataFormat = DataFormat.Default)]
		public PBMailBaseInfo Base
		{
			get { return _Base; }
			set { _Base = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"From", DataFormat = DataFormat.Default)]
		public byte[] From
		{
			get { return _From; }
			set { _From = value; }
		}
		/// <summary>
		/// Left out when the mail carries no attachment; the client checks it for null.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(null)]
		[ProtoMember(3, IsRequired = false, Name=@"Items", DataFormat = DataFormat.Default)]
		public PBMailItem Items
		{
			get { return _Items; }
			set { _Items = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
