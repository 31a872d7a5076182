/*
 * A protobuf-net message with two required unsigned ids, OldID at field 1 and NewID at field 2.
 * Both are always written, so an id of 0 is sent rather than omitted.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"SCScienceTimeOver")]
	public partial class SCScienceTimeOver : IExtensible
	{
		private uint _OldID;
		private uint _NewID;
		[ProtoMember(1, IsRequired = true, Name=@"OldID", DataFormat = DataFormat.TwosComplement)]
		public uint OldID
		{
			get { return _OldID; }
			set { _OldID = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"NewID", DataFormat = DataFormat.TwosComplement)]
		public uint NewID
		{
			get { return _NewID; }
			set { _NewID = value; }
		}
		/// <summary>
		/// Holds unknown payload fields so they survive a re-serialize.
		/// </summary>
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
