/*
 * Carries Key as required string field 1, encoded as UTF-8 behind a varint length, so a
 * 5-character ASCII key costs 7 bytes.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSGiftsExchange")]
	public partial class CSGiftsExchange : IExtensible
	{
		private string _Key;
		[ProtoMember(1, IsRequired = true, Name=@"Key", DataFormat = DataFormat.Default)]
		public string Key
		{
			get { return _Key; }
			set { _Key = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
