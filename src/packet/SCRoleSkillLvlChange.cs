/*
 * A protobuf-net message pairing an id with a level, both required unsigned varints. Its field
 * numbers and types match the Skill entry in SCRoleSkillsInfo, so the two encode to the same
 * bytes.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"SCRoleSkillLvlChange")]
	public partial class SCRoleSkillLvlChange : IExtensible
	{
		private uint _ID;
		private uint _Lvl;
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
		/// <summary>
		/// Holds unknown payload fields for round-tripping.
		/// </summary>
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
