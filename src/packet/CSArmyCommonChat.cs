/*
 * Protobuf-net message carrying Content as raw bytes in length-delimited field 1.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSArmyCommonChat")]
	public partial class CSArmyCommonChat : IExtensible
	{
		/// <summary>
		/// Held as bytes rather than a string, so encoding text into it is left to whoever fills
		/// the message.
		/// </summary>
		private byte[] _Content;
		[ProtoMember(1, IsRequired = true, Name=@"Content", DataFormat = DataFormat.Default)]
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
