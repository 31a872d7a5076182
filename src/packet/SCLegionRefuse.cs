/*
 * Carries the ID of the refusing legion as one required unsigned varint on tag 1.
 */
using System;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// A legion refused the role's application.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCLegionRefuse")]
	public partial class SCLegionRefuse : IExtensible
	{
		/// <summary>
		/// A 64-bit ID can take up to ten varint bytes on the wire.
		/// </summary>
		private ulong _ID;
		[ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
		public ulong ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
