/*
 * Describes a garrison troop that has set out: the Key and DefenserInfo bytes and Time are
 * required fields 1 to 3, and its Troops follow as repeated field 4.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// A garrison troop set out towards this base; Time is its march time.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCBeDefenseBegin")]
	public partial class SCBeDefenseBegin : IExtensible
	{
		private byte[] _Key;
		private byte[] _DefenserInfo;
		/// <summary>
		/// A signed long as a plain varint; Time = 0 is still written as 0x18 0x00 because the
		/// field is required.
		/// </summary>
		private long _Time;
		/// <summary>
		/// Never null; each decoded PBTroopInfo is appended here as its own field-4 record.
		/// </summary>
		private readonly List<PBTroopInfo> _Troops = new List<PBTroopInfo>();
		[ProtoMember(1, IsRequired = true, Name=@"Key", DataFormat = DataFormat.Default)]
		public byte[] Key
		{
			get { return _Key; }
			set { _Key = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"DefenserInfo", DataFormat = DataFormat.Default)]
		public byte[] DefenserInfo
		{
			get { return _DefenserInfo; }
			set { _DefenserInfo = value; }
		}
		[ProtoMember(3, IsRequired = true, Name=@"Time", DataFormat = DataFormat.TwosComplement)]
		public long Time
		{
			get { return _Time; }
			set { _Time = value; }
		}
		[ProtoMember(4, Name=@"Troops", DataFormat = DataFormat.Default)]
		public List<PBTroopInfo> Troops
		{
			get { return _Troops; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
