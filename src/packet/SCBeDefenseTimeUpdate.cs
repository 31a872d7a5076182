/*
 * Pairs a Key, shaped like the Key of the other defense messages, with a SurplusTime; both fields
 * are required.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"SCBeDefenseTimeUpdate")]
	public partial class SCBeDefenseTimeUpdate : IExtensible
	{
		private byte[] _Key;
		/// <summary>
		/// A signed long as a plain varint: 0 takes one byte after the key 0x10, and a negative
		/// value takes ten.
		/// </summary>
		private long _SurplusTime;
		[ProtoMember(1, IsRequired = true, Name=@"Key", DataFormat = DataFormat.Default)]
		public byte[] Key
		{
			get { return _Key; }
			set { _Key = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"SurplusTime", DataFormat = DataFormat.TwosComplement)]
		public long SurplusTime
		{
			get { return _SurplusTime; }
			set { _SurplusTime = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
