/*
 * Pairs an Idx with a Seconds count in a protobuf-net message; both are required, so both are
 * always written.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"SCProEquipTimerWaitToBegin")]
	public partial class SCProEquipTimerWaitToBegin : IExtensible
	{
		private uint _Idx;
		/// <summary>
		/// Declared as long rather than uint, so the type allows negative values; these encode as
		/// ten-byte varints.
		/// </summary>
		private long _Seconds;
		[ProtoMember(1, IsRequired = true, Name=@"Idx", DataFormat = DataFormat.TwosComplement)]
		public uint Idx
		{
			get { return _Idx; }
			set { _Idx = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"Seconds", DataFormat = DataFormat.TwosComplement)]
		public long Seconds
		{
			get { return _Seconds; }
			set { _Seconds = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
