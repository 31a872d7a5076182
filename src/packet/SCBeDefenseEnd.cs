/*
 * Carries only the Key of the departed troop, as one required bytes field.
 */
using System;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// A garrison troop left this base.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCBeDefenseEnd")]
	public partial class SCBeDefenseEnd : IExtensible
	{
		/// <summary>
		/// The same field-1 bytes as the Key of SCBeDefenseBegin and SCAddBeDefenseInfo, written
		/// with key 0x0A.
		/// </summary>
		private byte[] _Key;
		[ProtoMember(1, IsRequired = true, Name=@"Key", DataFormat = DataFormat.Default)]
		public byte[] Key
		{
			get { return _Key; }
			set { _Key = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
