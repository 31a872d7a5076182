/*
 * Reports a BaseCount and a TiCount as required uint fields 1 and 2 of a protobuf-net message. The
 * writer emits both, even when they are zero.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"SCResBuildCountChange")]
	public partial class SCResBuildCountChange : IExtensible
	{
		private uint _BaseCount;
		private uint _TiCount;
		[ProtoMember(1, IsRequired = true, Name=@"BaseCount", DataFormat = DataFormat.TwosComplement)]
		public uint BaseCount
		{
			get { return _BaseCount; }
			set { _BaseCount = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"TiCount", DataFormat = DataFormat.TwosComplement)]
		public uint TiCount
		{
			get { return _TiCount; }
			set { _TiCount = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
