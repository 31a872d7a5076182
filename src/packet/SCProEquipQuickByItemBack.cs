/*
 * Answers with a Code, an Index and a SurplusTime as three required protobuf-net fields, numbered
 * 1 to 3.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"SCProEquipQuickByItemBack")]
	public partial class SCProEquipQuickByItemBack : IExtensible
	{
		private uint _Code;
		private uint _Index;
		/// <summary>
		/// Signed long, unlike the two uint fields; a negative value still encodes, but
		/// TwosComplement makes it a ten-byte varint.
		/// </summary>
		private long _SurplusTime;
		[ProtoMember(1, IsRequired = true, Name=@"Code", DataFormat = DataFormat.TwosComplement)]
		public uint Code
		{
			get { return _Code; }
			set { _Code = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"Index", DataFormat = DataFormat.TwosComplement)]
		public uint Index
		{
			get { return _Index; }
			set { _Index = value; }
		}
		[ProtoMember(3, IsRequired = true, Name=@"SurplusTime", DataFormat = DataFormat.TwosComplement)]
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
