/*
 * Protobuf-net message of three required uint varints: CellID (field 1), Index (field 2) and
 * BuidingID (field 3).
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSBuildingUp")]
	public partial class CSBuildingUp : IExtensible
	{
		private uint _CellID;
		private uint _Index;
		private uint _BuidingID;
		/// <summary>
		/// All three are IsRequired, so zero values are written too and every encoded message holds
		/// all three fields.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"CellID", DataFormat = DataFormat.TwosComplement)]
		public uint CellID
		{
			get { return _CellID; }
			set { _CellID = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"Index", DataFormat = DataFormat.TwosComplement)]
		public uint Index
		{
			get { return _Index; }
			set { _Index = value; }
		}
		[ProtoMember(3, IsRequired = true, Name=@"BuidingID", DataFormat = DataFormat.TwosComplement)]
		public uint BuidingID
		{
			get { return _BuidingID; }
			set { _BuidingID = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
