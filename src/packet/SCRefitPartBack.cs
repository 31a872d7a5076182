/*
 * Returns a Code and a UID as required uint varints in fields 1 and 2 of a protobuf-net message.
 * UID is only 32 bits wide here.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"SCRefitPartBack")]
	public partial class SCRefitPartBack : IExtensible
	{
		private uint _Code;
		private uint _UID;
		[ProtoMember(1, IsRequired = true, Name=@"Code", DataFormat = DataFormat.TwosComplement)]
		public uint Code
		{
			get { return _Code; }
			set { _Code = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"UID", DataFormat = DataFormat.TwosComplement)]
		public uint UID
		{
			get { return _UID; }
			set { _UID = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
