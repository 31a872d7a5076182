/*
 * Searches legions by a Key given as raw bytes in required tag 1, so the caller picks the text
 * encoding.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSQueryLegions")]
	public partial class CSQueryLegions : IExtensible
	{
		private byte[] _Key;
		[ProtoMember(1, IsRequired = true, Name=@"Key", DataFormat = DataFormat.Default)]
		public byte[] Key
		{
			get { return _Key; }
			set { _Key = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
