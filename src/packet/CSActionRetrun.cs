/*
 * Protobuf-net message CSActionRetrun with a single required uint, ActIdx, as varint field 1.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSActionRetrun")]
	public partial class CSActionRetrun : IExtensible
	{
		private uint _ActIdx;
		[ProtoMember(1, IsRequired = true, Name=@"ActIdx", DataFormat = DataFormat.TwosComplement)]
		public uint ActIdx
		{
			get { return _ActIdx; }
			set { _ActIdx = value; }
		}
		private IExtension extensionObject;

		/// <summary>
		/// Protobuf-net calls this to store fields it does not recognise. The store is made only
		/// when createIfMissing is true.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
