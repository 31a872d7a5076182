/*
 * Reports one change on a watched map cell: an update kind, an ID and CellID, a name in raw bytes,
 * two levels, a 64-bit ArmyID and a protection flag. All eight fields are required, so every
 * update carries all of them whatever its kind, and the reader picks which ones to use from
 * UpdateType.
 */
using System;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// A change of a role (or legion point) in the watched map area.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCWatchAreaRoleUpdate")]
	public partial class SCWatchAreaRoleUpdate : IExtensible
	{
		/// <summary>
		/// UpdateTypeEnum has no EnumPassthru, so unlike the Operation codes in the replies, a wire
		/// value outside 0 to 3 has no member and protobuf-net rejects it on read.
		/// </summary>
		private UpdateTypeEnum _UpdateType;
		private uint _ID;
		private uint _CellID;
		private byte[] _Name;
		private uint _Level;
		private uint _BaseLvl;
		private ulong _ArmyID;
		private bool _IsProtected;
		[ProtoMember(1, IsRequired = true, Name=@"UpdateType", DataFormat = DataFormat.TwosComplement)]
		public UpdateTypeEnum UpdateType
		{
			get { return _UpdateType; }
			set { _UpdateType = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
		public uint ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		[ProtoMember(3, IsRequired = true, Name=@"CellID", DataFormat = DataFormat.TwosComplement)]
		public uint CellID
		{
			get { return _CellID; }
			set { _CellID = value; }
		}
		[ProtoMember(4, IsRequired = true, Name=@"Name", DataFormat = DataFormat.Default)]
		public byte[] Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		[ProtoMember(5, IsRequired = true, Name=@"Level", DataFormat = DataFormat.TwosComplement)]
		public uint Level
		{
			get { return _Level; }
			set { _Level = value; }
		}
		[ProtoMember(6, IsRequired = true, Name=@"BaseLvl", DataFormat = DataFormat.TwosComplement)]
		public uint BaseLvl
		{
			get { return _BaseLvl; }
			set { _BaseLvl = value; }
		}
		[ProtoMember(7, IsRequired = true, Name=@"ArmyID", DataFormat = DataFormat.TwosComplement)]
		public ulong ArmyID
		{
			get { return _ArmyID; }
			set { _ArmyID = value; }
		}
		[ProtoMember(8, IsRequired = true, Name=@"IsProtected", DataFormat = DataFormat.Default)]
		public bool IsProtected
		{
			get { return _IsProtected; }
			set { _IsProtected = value; }
		}
		/// <summary>
		/// What changed on the watched cell. For LegionPoint, Name is the legion and Level/BaseLvl the score progress.
		/// </summary>
		[global::System.Serializable, ProtoContract(Name=@"UpdateTypeEnum")]
		public enum UpdateTypeEnum
		{
			
			/// <summary>
			/// Info is 0, the default, so an update whose type is never set is sent as Info.
			/// </summary>
			[ProtoEnum(Name=@"Info", Value=0)]
			Info = 0,
			
			[ProtoEnum(Name=@"MoveOut", Value=1)]
			MoveOut = 1,
			
			[ProtoEnum(Name=@"MoveIn", Value=2)]
			MoveIn = 2,
			
			/// <summary>
			/// LegionPoint reuses the role fields rather than adding new ones, so its Name, Level
			/// and BaseLvl carry legion data.
			/// </summary>
			[ProtoEnum(Name=@"LegionPoint", Value=3)]
			LegionPoint = 3
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
