/*
 * Carries a signed Count as field 1; TwosComplement keeps small positive values to one byte, while
 * any negative Count costs ten bytes.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"GMGoldChange")]
	public partial class GMGoldChange : IExtensible
	{
		private int _Count;
		[ProtoMember(1, IsRequired = true, Name=@"Count", DataFormat = DataFormat.TwosComplement)]
		public int Count
		{
			get { return _Count; }
			set { _Count = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
