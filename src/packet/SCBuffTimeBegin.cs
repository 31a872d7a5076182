/*
 * Carries a required EffectID and Sec as protobuf-net tags 1 and 2, both varints. IsRequired
 * writes each one even when it is zero.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"SCBuffTimeBegin")]
	public partial class SCBuffTimeBegin : IExtensible
	{
		private uint _EffectID;
		private long _Sec;
		[ProtoMember(1, IsRequired = true, Name=@"EffectID", DataFormat = DataFormat.TwosComplement)]
		public uint EffectID
		{
			get { return _EffectID; }
			set { _EffectID = value; }
		}
		/// <summary>
		/// Sec is a long under TwosComplement, so a negative value takes a ten-byte varint.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name=@"Sec", DataFormat = DataFormat.TwosComplement)]
		public long Sec
		{
			get { return _Sec; }
			set { _Sec = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
