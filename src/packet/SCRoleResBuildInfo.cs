/*
 * Carries two required unsigned counts and then a repeated list of nested ResBuild messages, at
 * field numbers 1, 2 and 3. ResBuild matches the building record in SCRoleBuildsInfo but adds Pos
 * at field 2, which shifts BuildID, State, AllTime and SurplusTime up by one. The two nested types
 * therefore cannot be decoded as each other. protobuf-net writes members in field-number order, so
 * the counts come before the list.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// Login snapshot of the resource buildings and how many of each kind may be built.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCRoleResBuildInfo")]
	public partial class SCRoleResBuildInfo : IExtensible
	{
		/// <summary>
		/// Required, so both counts are written even at 0; the class does not relate them to how
		/// many entries Builds holds.
		/// </summary>
		private uint _BaseCount;
		private uint _TiCount;
		/// <summary>
		/// Readonly and created here, so it is never null; protobuf-net appends decoded entries to
		/// it, and merging a second payload accumulates them.
		/// </summary>
		private readonly List<ResBuild> _Builds = new List<ResBuild>();
		[ProtoMember(1, IsRequired = true, Name=@"BaseCount", DataFormat = DataFormat.TwosComplement)]
		public uint BaseCount
		{
			get { return _BaseCount; }
			set { _BaseCount = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"TiCount", DataFormat = DataFormat.TwosComplement)]
		public uint TiCount
		{
			get { return _TiCount; }
			set { _TiCount = value; }
		}
		[ProtoMember(3, Name=@"Builds", DataFormat = DataFormat.Default)]
		public List<ResBuild> Builds
		{
			get { return _Builds; }
		}
		/// <summary>
		/// One resource building.
		/// </summary>
		[global::System.Serializable, ProtoContract(Name=@"ResBuild")]
		public partial class ResBuild : IExtensible
		{
			private uint _Index;
			private uint _Pos;
			private uint _BuildID;
			private uint _State;
			/// <summary>
			/// Signed longs: a negative value takes ten bytes as a two's-complement varint, while a
			/// small positive one takes a single byte.
			/// </summary>
			private long _AllTime;
			private long _SurplusTime;
			[ProtoMember(1, IsRequired = true, Name=@"Index", DataFormat = DataFormat.TwosComplement)]
			public uint Index
			{
				get { return _Index; }
				set { _Index = value; }
			}
			/// <summary>
			/// Pos is a separate field from Index, and nothing in the class checks either one for
			/// duplicates across entries.
			/// </summary>
			[ProtoMember(2, IsRequired = true, Name=@"Pos", DataFormat = DataFormat.TwosComplement)]
			public uint Pos
			{
				get { return _Pos; }
				set { _Pos = value; }
			}
			[ProtoMember(3, IsRequired = true, Name=@"BuildID", DataFormat = DataFormat.TwosComplement)]
			public uint BuildID
			{
				get { return _BuildID; }
				set { _BuildID = value; }
			}
			[ProtoMember(4, IsRequired = true, Name=@"State", DataFormat = DataFormat.TwosComplement)]
			public uint State
			{
				get { return _State; }
				set { _State = value; }
			}
			[ProtoMember(5, IsRequired = true, Name=@"AllTime", DataFormat = DataFormat.TwosComplement)]
			public long AllTime
			{
				get { return _AllTime; }
				set { _AllTime = value; }
			}
			[ProtoMember(6, IsRequired = true, Name=@"SurplusTime", DataFormat = DataFormat.TwosComplement)]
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
