/*
 * Protobuf-net contract with one required unsigned varint, Idx, as field 1; unknown fields read in
 * are kept in extensionObject and written back out.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSGetGoldCardReward")]
	public partial class CSGetGoldCardReward : IExtensible
	{
		private uint _Idx;
		[ProtoMember(1, IsRequired = true, Name=@"Idx", DataFormat = DataFormat.TwosComplement)]
		public uint Idx
		{
			get { return _Idx; }
			set { _Idx = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
