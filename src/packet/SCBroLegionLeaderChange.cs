/*
 * Gives an ID and a Name, both required, laid out as fields 1 and 2 exactly like the first two
 * fields of PBApplierInfo.
 */
using System;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// The legion has a new leader.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCBroLegionLeaderChange")]
	public partial class SCBroLegionLeaderChange : IExtensible
	{
		private ulong _ID;
		/// <summary>
		/// Raw bytes, length-prefixed under key 0x12; no text decoding happens here.
		/// </summary>
		private byte[] _Name;
		[ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
		public ulong ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"Name", DataFormat = DataFormat.Default)]
		public byte[] Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
