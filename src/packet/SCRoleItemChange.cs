/*
 * A protobuf-net message pairing one item id with a count. Both are required unsigned varints, so
 * a count of 0 is still sent explicitly rather than omitted.
 */
using System;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// The new count of one item.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCRoleItemChange")]
	public partial class SCRoleItemChange : IExtensible
	{
		private uint _ID;
		private uint _Count;
		[ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
		public uint ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"Count", DataFormat = DataFormat.TwosComplement)]
		public uint Count
		{
			get { return _Count; }
			set { _Count = value; }
		}
		/// <summary>
		/// Keeps any unknown payload fields so they round-trip.
		/// </summary>
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
