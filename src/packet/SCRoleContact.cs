/*
 * Three required byte-array fields carried as length-delimited protobuf bytes. This class applies
 * no text encoding, so callers convert to and from strings themselves.
 */
using System;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// The contact data the role filled in (CSFillContact).
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCRoleContact")]
	public partial class SCRoleContact : IExtensible
	{
		private byte[] _QQ;
		private byte[] _Name;
		private byte[] _Phone;
		/// <summary>
		/// Required, so it is always written; an empty array still costs a key byte and a zero
		/// length byte.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"QQ", DataFormat = DataFormat.Default)]
		public byte[] QQ
		{
			get { return _QQ; }
			set { _QQ = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"Name", DataFormat = DataFormat.Default)]
		public byte[] Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		[ProtoMember(3, IsRequired = true, Name=@"Phone", DataFormat = DataFormat.Default)]
		public byte[] Phone
		{
			get { return _Phone; }
			set { _Phone = value; }
		}
		/// <summary>
		/// Holds unknown fields from the payload for round-tripping.
		/// </summary>
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
