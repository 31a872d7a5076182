/*
 * Holds an X and a Y as required uint fields 1 and 2 of a protobuf-net message. Being unsigned,
 * they cannot carry the -1 used by the signed coordinates in SCRoleBaseInfo.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"SCRoleBaseCoord")]
	public partial class SCRoleBaseCoord : IExtensible
	{
		private uint _X;
		private uint _Y;
		[ProtoMember(1, IsRequired = true, Name=@"X", DataFormat = DataFormat.TwosComplement)]
		public uint X
		{
			get { return _X; }
			set { _X = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"Y", DataFormat = DataFormat.TwosComplement)]
		public uint Y
		{
			get { return _Y; }
			set { _Y = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
