/*
 * Both members are byte arrays, ToName as field 1 and Content as field 2, and protobuf-net writes
 * each one length-prefixed without any text encoding.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSPrivateChatByName")]
	public partial class CSPrivateChatByName : IExtensible
	{
		/// <summary>
		/// ToName is raw bytes rather than a string, so comparing names depends on the bytes chosen
		/// by whoever fills it.
		/// </summary>
		private byte[] _ToName;
		private byte[] _Content;
		[ProtoMember(1, IsRequired = true, Name=@"ToName", DataFormat = DataFormat.Default)]
		public byte[] ToName
		{
			get { return _ToName; }
			set { _ToName = value; }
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
