/*
 * Carries a list of building records as a protobuf-net message. The outer class holds only a
 * repeated field of nested Build messages, and each Build has five required scalar fields.
 * Deserialization fills the existing Builds list in place. Each object at both levels keeps fields
 * it has no member for in its own extension object, so they are written back out on a
 * re-serialize.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// Login snapshot of the base buildings.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCRoleBuildsInfo")]
	public partial class SCRoleBuildsInfo : IExtensible
	{
		/// <summary>
		/// The list is readonly and has no setter, so protobuf-net adds each decoded Build to this
		/// same list; merging a second payload into one instance appends to it rather than
		/// replacing it.
		/// </summary>
		private readonly List<Build> _Builds = new List<Build>();
		[ProtoMember(1, Name=@"Builds", DataFormat = DataFormat.Default)]
		public List<Build> Builds
		{
			get { return _Builds; }
		}
		/// <summary>
		/// One base building by cell index.
		/// </summary>
		[global::System.Serializable, ProtoContract(Name=@"Build")]
		public partial class Build : IExtensible
		{
			private uint _Index;
			private uint _BuildID;
			private uint _State;
			private long _AllTime;
			private long _SurplusTime;
			/// <summary>
			/// IsRequired makes the serializer write this field even when it is 0, so Index 0 still
			/// costs two bytes: key 0x08, then value 0x00.
			/// </summary>
			[ProtoMember(1, IsRequired = true, Name=@"Index", DataFormat = DataFormat.TwosComplement)]
			public uint Index
			{
				get { return _Index; }
				set { _Index = value; }
			}
			[ProtoMember(2, IsRequired = true, Name=@"BuildID", DataFormat = DataFormat.TwosComplement)]
			public uint BuildID
			{
				get { return _BuildID; }
				set { _BuildID = value; }
			}
			[ProtoMember(3, IsRequired = true, Name=@"State", DataFormat = DataFormat.TwosComplement)]
			public uint State
			{
				get { return _State; }
				set { _State = value; }
			}
			/// <summary>
			/// AllTime and SurplusTime are signed longs sent as two's-complement varints: a
			/// negative value takes ten bytes on the wire, while a value under 128 takes one.
			/// </summary>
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
