/*
 * Adds a map entry at coordinates X and Y, with byte-array remarks and a numeric label; all four
 * fields are required.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSMapCollectAdd")]
	public partial class CSMapCollectAdd : IExtensible
	{
		private uint _X;
		private uint _Y;
		/// <summary>
		/// Remarks is raw bytes sent length-prefixed; how any text inside is encoded is up to the
		/// two ends.
		/// </summary>
		private byte[] _Remarks;
		private uint _Label;
		/// <summary>
		/// X and Y use plain varint encoding, so values from 0 to 127 take one byte each.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"X", DataFormat = DataFormat.TwosComplement)]
		public uint X
		{
			get { return _X; }
			set { _X = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"Y", DataFormat = DataFormat.TwosComplement)]
		public uint Y
		{
			get { return _Y; }
			set { _Y = value; }
		}
		[ProtoMember(3, IsRequired = true, Name=@"Remarks", DataFormat = DataFormat.Default)]
		public byte[] Remarks
		{
			get { return _Remarks; }
			set { _Remarks = value; }
		}
		[ProtoMember(4, IsRequired = true, Name=@"Label", DataFormat = DataFormat.TwosComplement)]
		public uint Label
		{
			get { return _Label; }
			set { _Label = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
