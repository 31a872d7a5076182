/*
 * Sends a CellID together with the BuildID that goes with it as a protobuf-net message. Both
 * fields are required, so the writer always emits the pair, zero values included.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"SCRefreshBaseBuildID")]
	public partial class SCRefreshBaseBuildID : IExtensible
	{
		private uint _CellID;
		private uint _BuildID;
		[ProtoMember(1, IsRequired = true, Name=@"CellID", DataFormat = DataFormat.TwosComplement)]
		public uint CellID
		{
			get { return _CellID; }
			set { _CellID = value; }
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
