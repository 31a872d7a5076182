/*
 * Holds one required ID, a varint under tag 1. It is written even when it is 0, so a zero ID still
 * reaches the reader.
 */
using System;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// A new checkpoint opened.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCCheckpointNew")]
	public partial class SCCheckpointNew : IExtensible
	{
		private uint _ID;
		[ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
		public uint ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
