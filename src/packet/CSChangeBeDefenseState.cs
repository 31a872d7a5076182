/*
 * Protobuf-net message pairing a byte-array Key (length-delimited field 1) with a PBDefenseState
 * value sent as a varint in field 2.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSChangeBeDefenseState")]
	public partial class CSChangeBeDefenseState : IExtensible
	{
		private byte[] _Key;
		private PBDefenseState _State;
		[ProtoMember(1, IsRequired = true, Name=@"Key", DataFormat = DataFormat.Default)]
		public byte[] Key
		{
			get { return _Key; }
			set { _Key = value; }
		}
		/// <summary>
		/// State is required, so its value is written even when it equals the enum's default of 0.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name=@"State", DataFormat = DataFormat.TwosComplement)]
		public PBDefenseState State
		{
			get { return _State; }
			set { _State = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
