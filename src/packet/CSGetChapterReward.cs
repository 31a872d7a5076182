/*
 * Carries two required unsigned varints in a protobuf-net contract: ChapterID as field 1 and
 * RewardIndex as field 2.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSGetChapterReward")]
	public partial class CSGetChapterReward : IExtensible
	{
		private uint _ChapterID;
		private uint _RewardIndex;
		/// <summary>
		/// IsRequired makes protobuf-net write the field even when it is 0, so a ChapterID of 300
		/// goes out as 08 AC 02.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"ChapterID", DataFormat = DataFormat.TwosComplement)]
		public uint ChapterID
		{
			get { return _ChapterID; }
			set { _ChapterID = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"RewardIndex", DataFormat = DataFormat.TwosComplement)]
		public uint RewardIndex
		{
			get { return _RewardIndex; }
			set { _RewardIndex = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
