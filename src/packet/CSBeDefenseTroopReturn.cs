/*
 * Protobuf-net message whose only field is Key, an opaque byte array sent as length-delimited
 * field 1.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSBeDefenseTroopReturn")]
	public partial class CSBeDefenseTroopReturn : IExtensible
	{
		/// <summary>
		/// The setter stores the array reference as given, so changes made to that array before
		/// serialising show up in the message.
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
