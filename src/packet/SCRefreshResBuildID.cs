/*
 * Sends a Pos together with a BuildID as a protobuf-net message. Both fields are required uint
 * varints, so the writer emits the pair even when either is zero.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"SCRefreshResBuildID")]
	public partial class SCRefreshResBuildID : IExtensible
	{
		private uint _Pos;
		private uint _BuildID;
		[ProtoMember(1, IsRequired = true, Name=@"Pos", DataFormat = DataFormat.TwosComplement)]
		public uint Pos
		{
			get { return _Pos; }
			set { _Pos = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"BuildID", DataFormat = DataFormat.TwosComplement)]
		public uint BuildID
		{
			get { return _BuildID; }
			set { _BuildID = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
