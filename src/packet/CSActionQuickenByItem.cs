/*
 * Protobuf-net message pairing an ActIdx (field 1) with an ItemID (field 2), both required uint
 * varints.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSActionQuickenByItem")]
	public partial class CSActionQuickenByItem : IExtensible
	{
		private uint _ActIdx;
		private uint _ItemID;
		[ProtoMember(1, IsRequired = true, Name=@"ActIdx", DataFormat = DataFormat.TwosComplement)]
		public uint ActIdx
		{
			get { return _ActIdx; }
			set { _ActIdx = value; }
		}
		/// <summary>
		/// Field 2 on the wire. Changing the number breaks agreement with any peer that decodes
		/// this message, whatever the property is called.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name=@"ItemID", DataFormat = DataFormat.TwosComplement)]
		public uint ItemID
		{
			get { return _ItemID; }
			set { _ItemID = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
