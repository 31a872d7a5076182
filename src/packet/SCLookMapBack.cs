/*
 * Carries watched map cells as a protobuf-net message: IsAll on tag 1 and a repeated Cell list on
 * tag 2. Each Cell nests an optional RoleInfo message, so one reply is three levels deep: the
 * reply, its cells, and at most one role per cell. Cells is built once and the deserializer
 * appends into it, so a reply with no cells reads back as an empty list. IsAll is required and
 * written even when false.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// Reply to CSLookMap: the watched cells (IsAll: the whole watched area, else an update).
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCLookMapBack")]
	public partial class SCLookMapBack : IExtensible
	{
		private bool _IsAll;
		private readonly List<Cell> _Cells = new List<Cell>();
		[ProtoMember(1, IsRequired = true, Name=@"IsAll", DataFormat = DataFormat.Default)]
		public bool IsAll
		{
			get { return _IsAll; }
			set { _IsAll = value; }
		}
		[ProtoMember(2, Name=@"Cells", DataFormat = DataFormat.Default)]
		public List<Cell> Cells
		{
			get { return _Cells; }
		}
		/// <summary>
		/// One watched map cell.
		/// </summary>
		[global::System.Serializable, ProtoContract(Name=@"Cell")]
		public partial class Cell : IExtensible
		{
			/// <summary>
			/// X and Y are unsigned, so cell positions on the wire are never negative; each goes as
			/// a varint.
			/// </summary>
			private uint _X;
			private uint _Y;
			private uint _CellType;
			private bool _IsMyRes;
			/// <summary>
			/// LegionName is raw bytes under tag 5; turning it into text is left to the reader.
			/// </summary>
			private byte[] _LegionName;
			/// <summary>
			/// Null by default, so a cell without tag 6 reads back with no role, and
			/// DefaultValue(null) keeps a null Role off the wire.
			/// </summary>
			private RoleInfo _Role = null;
			[ProtoMember(1, IsRequired = true, Name=@"X", DataFormat = DataFormat.TwosComplement)]
			public uint X
			{
				get { return _X; }
				set { _X = value; }
			}
			[ProtoMember(2, IsRequired = true, Name=@"Y", DataFormat = DataFormat.TwosComplement)]
			public uint Y
			{
				get { return _Y; }
				set { _Y = value; }
			}
			[ProtoMember(3, IsRequired = true, Name=@"CellType", DataFormat = DataFormat.TwosComplement)]
			public uint CellType
			{
				get { return _CellType; }
				set { _CellType = value; }
			}
			[ProtoMember(4, IsRequired = true, Name=@"IsMyRes", DataFormat = DataFormat.Default)]
			public bool IsMyRes
			{
				get { return _IsMyRes; }
				set { _IsMyRes = value; }
			}
			[ProtoMember(5, IsRequired = true, Name=@"LegionName", DataFormat = DataFormat.Default)]
			public byte[] LegionName
			{
				get { return _LegionName; }
				set { _LegionName = value; }
			}
			/// <summary>
			/// Left out when no role stands on the cell; the client checks it for null.
			/// </summary>
			[global::System.ComponentModel.DefaultValue(null)]
			[ProtoMember(6, IsRequired = false, Name=@"Role", DataFormat = DataFormat.Default)]
			public RoleInfo Role
			{
				get { return _Role; }
				set { _Role = value; }
			}
			/// <summary>
			/// The role whose base stands on the cell.
			/// </summary>
			[global::System.Serializable, ProtoContract(Name=@"RoleInfo")]
			public partial class RoleInfo : IExtensible
			{
				/// <summary>
				/// ID and ArmyID are 64-bit unsigned varints on tags 1 and 6; Name is raw bytes
				/// like LegionName.
				/// </summary>
				private ulong _ID;
				private byte[] _Name;
				private uint _Level;
				private uint _BaseLvl;
				/// <summary>
				/// IsProtected goes as a one-byte varint, 0 or 1.
				/// </summary>
				private bool _IsProtected;
				private ulong _ArmyID;
				[ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
				public ulong ID
				{
					get { return _ID; }
					set { _ID = value; }
				}
				[ProtoMember(2, IsRequired = true, Name=@"Name", DataFormat = DataFormat.Default)]
				public byte[] Name
				{
					get { return _Name; }
					set { _Name = value; }
				}
				[ProtoMember(3, IsRequired = true, Name=@"Level", DataFormat = DataFormat.TwosComplement)]
				public uint Level
				{
					get { return _Level; }
					set { _Level = value; }
				}
				[ProtoMember(4, IsRequired = true, Name=@"BaseLvl", DataFormat = DataFormat.TwosComplement)]
				public uint BaseLvl
				{
					get { return _BaseLvl; }
					set { _BaseLvl = value; }
				}
				[ProtoMember(5, IsRequired = true, Name=@"IsProtected", DataFormat = DataFormat.Default)]
				public bool IsProtected
				{
					get { return _IsProtected; }
					set { _IsProtected = value; }
				}
				[ProtoMember(6, IsRequired = true, Name=@"ArmyID", DataFormat = DataFormat.TwosComplement)]
				public ulong ArmyID
				{
					get { return _ArmyID; }
					set { _ArmyID = value; }
				}
				private IExtension extensionObject;

				IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			}
			/// <summary>
			/// Each nesting level keeps its own store of unknown fields, so a Cell or RoleInfo
			/// round-trips fields it does not map.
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
