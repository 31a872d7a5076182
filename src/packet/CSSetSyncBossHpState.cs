/*
 * Holds one required bool, Open, as varint field 1; true encodes as 08 01, and false is still
 * written, as 08 00.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSSetSyncBossHpState")]
	public partial class CSSetSyncBossHpState : IExtensible
	{
		private bool _Open;
		[ProtoMember(1, IsRequired = true, Name=@"Open", DataFormat = DataFormat.Default)]
		public bool Open
		{
			get { return _Open; }
			set { _Open = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
