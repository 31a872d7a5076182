/*
 * Carries three required fields: a ulong ID, a uint Level and the Name as raw bytes. ID is a
 * 64-bit varint, so it can exceed a uint and code that stores it must keep all 64 bits. Name
 * travels undecoded.
 */
using System;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// The role joined a legion.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCEnterLegion")]
	public partial class SCEnterLegion : IExtensible
	{
		private ulong _ID;
		private uint _Level;
		private byte[] _Name;
		[ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
		public ulong ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"Level", DataFormat = DataFormat.TwosComplement)]
		public uint Level
		{
			get { return _Level; }
			set { _Level = value; }
		}
		[ProtoMember(3, IsRequired = true, Name=@"Name", DataFormat = DataFormat.Default)]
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
