/*
 * Carries the result code of a map collect add as one required unsigned varint on tag 1, written
 * even when it is 0.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"SCMapCollectAddBack")]
	public partial class SCMapCollectAddBack : IExtensible
	{
		private uint _Code;
		[ProtoMember(1, IsRequired = true, Name=@"Code", DataFormat = DataFormat.TwosComplement)]
		public uint Code
		{
			get { return _Code; }
			set { _Code = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
