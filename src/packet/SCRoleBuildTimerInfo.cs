/*
 * Lists resource-building timers in two repeated groups, ComBuilds and SpeBuilds; each entry is a
 * nested ResBuild message with five required fields. Both lists are readonly and created with the
 * object, so their getters never return null, and the serializer fills those same instances when
 * reading. Each entry is written length-delimited under field 1 or 2, and that field number
 * decides which list it joins.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// The timers of the common and special resource buildings.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCRoleBuildTimerInfo")]
	public partial class SCRoleBuildTimerInfo : IExtensible
	{
		/// <summary>
		/// No setter: callers add to or clear these lists in place, and deserializing into an
		/// existing object appends to what they already hold.
		/// </summary>
		private readonly List<ResBuild> _ComBuilds = new List<ResBuild>();
		private readonly List<ResBuild> _SpeBuilds = new List<ResBuild>();
		[ProtoMember(1, Name=@"ComBuilds", DataFormat = DataFormat.Default)]
		public List<ResBuild> ComBuilds
		{
			get { return _ComBuilds; }
		}
		[ProtoMember(2, Name=@"SpeBuilds", DataFormat = DataFormat.Default)]
		public List<ResBuild> SpeBuilds
		{
			get { return _SpeBuilds; }
		}
		/// <summary>
		/// The timer of one resource building.
		/// </summary>
		[global::System.Serializable, ProtoContract(Name=@"ResBuild")]
		public partial class ResBuild : IExtensible
		{
			private uint _Index;
			private uint _Id;
			private uint _State;
			/// <summary>
			/// AllTime and SurplusTime are signed longs. The class checks neither their order nor
			/// their sign, so a negative value still encodes, as a ten-byte varint.
			/// </summary>
			private long _AllTime;
			private long _SurplusTime;
			[ProtoMember(1, IsRequired = true, Name=@"Index", DataFormat = DataFormat.TwosComplement)]
			public uint Index
			{
				get { return _Index; }
				set { _Index = value; }
			}
			[ProtoMember(2, IsRequired = true, Name=@"Id", DataFormat = DataFormat.TwosComplement)]
			public uint Id
			{
				get { return _Id; }
				set { _Id = value; }
			}
			[ProtoMember(3, IsRequired = true, Name=@"State", DataFormat = DataFormat.TwosComplement)]
			public uint State
			{
				get { return _State; }
				set { _State = value; }
			}
			[ProtoMember(4, IsRequired = true, Name=@"AllTime", DataFormat = DataFormat.TwosComplement)]
			public long AllTime
			{
				get { return _AllTime; }
				set { _AllTime = value; }
			}
			[ProtoMember(5, IsRequired = true, Name=@"SurplusTime", DataFormat = DataFormat.TwosComplement)]
			public long SurplusTime
			{
				get { return _SurplusTime; }
				set { _SurplusTime = value; }
			}
			private IExtension extensionObject;

			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
