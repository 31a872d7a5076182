/*
 * Holds a legion member's donation entry as five required fields numbered 1 to 5. The first three
 * are laid out exactly like the ID, Name and Level fields of PBApplierInfo.
 */
using System;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// A legion member with what they donated.
	/// </summary>
	[Serializable, ProtoContract(Name=@"PBMemberDonationInfo")]
	public partial class PBMemberDonationInfo : IExtensible
	{
		private ulong _ID;
		private byte[] _Name;
		private uint _Level;
		/// <summary>
		/// Written with TwosComplement, the same data format that PBMemberInfo uses for its own
		/// Pos.
		/// </summary>
		private PBLegionPos _Pos;
		/// <summary>
		/// Unsigned 32-bit, so it runs from 0 to 4294967295; 0 is still written because the field
		/// is required.
		/// </summary>
		private uint _Donation;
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
		[ProtoMember(4, IsRequired = true, Name=@"Pos", DataFormat = DataFormat.TwosComplement)]
		public PBLegionPos Pos
		{
			get { return _Pos; }
			set { _Pos = value; }
		}
		[ProtoMember(5, IsRequired = true, Name=@"Donation", DataFormat = DataFormat.TwosComplement)]
		public uint Donation
		{
			get { return _Donation; }
			set { _Donation = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
