/*
 * Three required fields in protobuf-net form: ID and Count as unsigned varints 1 and 2, and Param
 * as length-delimited string 3.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSItemUse")]
	public partial class CSItemUse : IExtensible
	{
		private uint _ID;
		private uint _Count;
		private string _Param;
		[ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
		public uint ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		/// <summary>
		/// Count is unsigned, so a negative amount can't be expressed; a Count of 1 encodes as 10
		/// 01.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name=@"Count", DataFormat = DataFormat.TwosComplement)]
		public uint Count
		{
			get { return _Count; }
			set { _Count = value; }
		}
		/// <summary>
		/// Param goes out as UTF-8 under tag 1A, with its byte length written first.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name=@"Param", DataFormat = DataFormat.Default)]
		public string Param
		{
			get { return _Param; }
			set { _Param = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
