/*
 * Carries a repeated list of nested Skill messages for protobuf-net, each pairing an id with a
 * level. The list is filled in place on deserialization.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// Login snapshot of the commander skills.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCRoleSkillsInfo")]
	public partial class SCRoleSkillsInfo : IExtensible
	{
		/// <summary>
		/// Never null; decoded skills are appended, so merging twice into one instance accumulates
		/// entries and does not dedupe them by ID.
		/// </summary>
		private readonly List<Skill> _Skills = new List<Skill>();
		[ProtoMember(1, Name=@"Skills", DataFormat = DataFormat.Default)]
		public List<Skill> Skills
		{
			get { return _Skills; }
		}
		[global::System.Serializable, ProtoContract(Name=@"Skill")]
		public partial class Skill : IExtensible
		{
			private uint _ID;
			private uint _Lvl;
			/// <summary>
			/// Required, so ID and Lvl are written even when 0, costing two bytes each at minimum.
			/// </summary>
			[ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
			public uint ID
			{
				get { return _ID; }
				set { _ID = value; }
			}
			[ProtoMember(2, IsRequired = true, Name=@"Lvl", DataFormat = DataFormat.TwosComplement)]
			public uint Lvl
			{
				get { return _Lvl; }
				set { _Lvl = value; }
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
