/*
 * Protobuf-net message with Idx (field 1) and Count (field 2), both required uint varints, laid
 * out like CSBuyAndUse.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSBuyGoods")]
	public partial class CSBuyGoods : IExtensible
	{
		private uint _Idx;
		private uint _Count;
		[ProtoMember(1, IsRequired = true, Name=@"Idx", DataFormat = DataFormat.TwosComplement)]
		public uint Idx
		{
			get { return _Idx; }
			set { _Idx = value; }
		}
		/// <summary>
		/// Worked example: Count = 300 encodes as tag 0x10 followed by the varint bytes 0xAC 0x02.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name=@"Count", DataFormat = DataFormat.TwosComplement)]
		public uint Count
		{
			get { return _Count; }
			set { _Count = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
