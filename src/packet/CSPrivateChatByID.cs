/*
 * Sends ToID as ulong varint field 1 and Content as raw byte field 2; no text encoding is applied
 * to Content, so its writer and reader must agree on one.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSPrivateChatByID")]
	public partial class CSPrivateChatByID : IExtensible
	{
		private ulong _ToID;
		private byte[] _Content;
		[ProtoMember(1, IsRequired = true, Name=@"ToID", DataFormat = DataFormat.TwosComplement)]
		public ulong ToID
		{
			get { return _ToID; }
			set { _ToID = value; }
		}
		/// <summary>
		/// A 3-byte Content encodes as 12 03 followed by the three bytes.
		/// </summary>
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
