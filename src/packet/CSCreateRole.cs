/*
 * Protobuf-net message of a required uint Head (varint field 1) and a required Name held as raw
 * bytes (length-delimited field 2).
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSCreateRole")]
	public partial class CSCreateRole : IExtensible
	{
		private uint _Head;
		/// <summary>
		/// Name is bytes, not a string, so the caller chooses how text is encoded before it is set.
		/// </summary>
		private byte[] _Name;
		[ProtoMember(1, IsRequired = true, Name=@"Head", DataFormat = DataFormat.TwosComplement)]
		public uint Head
		{
			get { return _Head; }
			set { _Head = value; }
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
