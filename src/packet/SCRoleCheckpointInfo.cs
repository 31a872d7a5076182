/*
 * Carries a repeated list of nested Checkpoint messages, each an id and an assessment number, both
 * required unsigned varints, for protobuf-net.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// Login snapshot of the passed checkpoints.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCRoleCheckpointInfo")]
	public partial class SCRoleCheckpointInfo : IExtensible
	{
		/// <summary>
		/// protobuf-net fills this readonly list in place; it is never null, and a second merge
		/// into the same instance appends.
		/// </summary>
		private readonly List<Checkpoint> _Checkpoints = new List<Checkpoint>();
		[ProtoMember(1, Name=@"Checkpoints", DataFormat = DataFormat.Default)]
		public List<Checkpoint> Checkpoints
		{
			get { return _Checkpoints; }
		}
		[global::System.Serializable, ProtoContract(Name=@"Checkpoint")]
		public partial class Checkpoint : IExtensible
		{
			private uint _ID;
			private uint _Assess;
			[ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
			public uint ID
			{
				get { return _ID; }
				set { _ID = value; }
			}
			/// <summary>
			/// Assess is a plain unsigned varint: 300 needs two bytes, and anything under 128 needs
			/// one.
			/// </summary>
			[ProtoMember(2, IsRequired = true, Name=@"Assess", DataFormat = DataFormat.TwosComplement)]
			public uint Assess
			{
				get { return _Assess; }
				set { _Assess = value; }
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
