/*
 * Carries a result Code and a PieceID as one protobuf-net message. Both are required uint varints,
 * and any fields this type does not declare are kept in the extension object instead of being
 * dropped.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"SCPieceAssembleBack")]
	public partial class SCPieceAssembleBack : IExtensible
	{
		private uint _Code;
		private uint _PieceID;
		[ProtoMember(1, IsRequired = true, Name=@"Code", DataFormat = DataFormat.TwosComplement)]
		public uint Code
		{
			get { return _Code; }
			set { _Code = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"PieceID", DataFormat = DataFormat.TwosComplement)]
		public uint PieceID
		{
			get { return _PieceID; }
			set { _PieceID = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
