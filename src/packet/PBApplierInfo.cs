/*
 * Describes one applier for protobuf-net. ID, Name, Level and Fight are fields 1 to 4, and each is
 * marked required, so every value is written even when it is zero.
 */
using System;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// A role that applied to join the legion.
	/// </summary>
	[Serializable, ProtoContract(Name=@"PBApplierInfo")]
	public partial class PBApplierInfo : IExtensible
	{
		private ulong _ID;
		/// <summary>
		/// Kept as raw bytes and written as a length-prefixed field 2 (key 0x12); turning them into
		/// text is up to the reader.
		/// </summary>
		private byte[] _Name;
		private uint _Level;
		private ulong _Fight;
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
		[ProtoMember(3, IsRequired = true, Name=@"Level", DataFormat = DataFormat.TwosComplement)]
		public uint Level
		{
			get { return _Level; }
			set { _Level = value; }
		}
		[ProtoMember(4, IsRequired = true, Name=@"Fight", DataFormat = DataFormat.TwosComplement)]
		public ulong Fight
		{
			get { return _Fight; }
			set { _Fight = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
