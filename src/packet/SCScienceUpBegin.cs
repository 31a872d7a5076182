/*
 * A protobuf-net message pairing an unsigned id with a signed 64-bit AllTime; both fields are
 * required and are written even when 0.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"SCScienceUpBegin")]
	public partial class SCScienceUpBegin : IExtensible
	{
		private uint _ID;
		/// <summary>
		/// A negative AllTime is sign-extended to ten bytes as a two's-complement varint; a value
		/// under 128 takes one byte.
		/// </summary>
		private long _AllTime;
		[ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
		public uint ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"AllTime", DataFormat = DataFormat.TwosComplement)]
		public long AllTime
		{
			get { return _AllTime; }
			set { _AllTime = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
