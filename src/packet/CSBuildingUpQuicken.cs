/*
 * Protobuf-net message naming a CellID and an Index, required uint varints in fields 1 and 2. It
 * matches CSBuildingUp without the BuidingID field.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSBuildingUpQuicken")]
	public partial class CSBuildingUpQuicken : IExtensible
	{
		private uint _CellID;
		private uint _Index;
		/// <summary>
		/// A CellID of 0 is still written, since IsRequired turns off protobuf-net's skipping of
		/// default values.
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
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
