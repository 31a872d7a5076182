/*
 * Holds a repeated list of nested ChapterReward messages for protobuf-net to read and write, each
 * pairing a chapter id with a state number.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// Login snapshot of the chapter reward boxes taken.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCRoleChapterRewardInfo")]
	public partial class SCRoleChapterRewardInfo : IExtensible
	{
		/// <summary>
		/// Created here and never replaced, so an empty payload leaves it empty rather than null;
		/// deserializing into a used instance appends.
		/// </summary>
		private readonly List<ChapterReward> _Rewards = new List<ChapterReward>();
		[ProtoMember(1, Name=@"Rewards", DataFormat = DataFormat.Default)]
		public List<ChapterReward> Rewards
		{
			get { return _Rewards; }
		}
		[global::System.Serializable, ProtoContract(Name=@"ChapterReward")]
		public partial class ChapterReward : IExtensible
		{
			private uint _ChapterID;
			private uint _State;
			/// <summary>
			/// Being required, ChapterID is written even at 0, which still costs key byte 0x08 and
			/// value byte 0x00.
			/// </summary>
			[ProtoMember(1, IsRequired = true, Name=@"ChapterID", DataFormat = DataFormat.TwosComplement)]
			public uint ChapterID
			{
				get { return _ChapterID; }
				set { _ChapterID = value; }
			}
			[ProtoMember(2, IsRequired = true, Name=@"State", DataFormat = DataFormat.TwosComplement)]
			public uint State
			{
				get { return _State; }
				set { _State = value; }
			}
			/// <summary>
			/// Keeps unknown fields from the payload so they round-trip.
			/// </summary>
			private IExtension extensionObject;

			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
