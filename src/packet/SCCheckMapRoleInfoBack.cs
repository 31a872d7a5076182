/*
 * Replies with seven required fields: a result Code, the X and Y of the cell, Rank, Head, the
 * ArmyName bytes and Fight. Code is a bare uint, not an ErrorCode enum as in the other Back
 * messages, so any number is read without an enum in between.
 */
using System;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// Reply to CSCheckMapRoleInfo: the role on that map cell.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCCheckMapRoleInfoBack")]
	public partial class SCCheckMapRoleInfoBack : IExtensible
	{
		private uint _Code;
		private uint _X;
		private uint _Y;
		private uint _Rank;
		private uint _Head;
		/// <summary>
		/// ArmyName travels as raw length-delimited bytes, and turning them into text is left to
		/// whoever reads it.
		/// </summary>
		private byte[] _ArmyName;
		/// <summary>
		/// Fight is a ulong varint, so a large value can take up to ten bytes on the wire.
		/// </summary>
		private ulong _Fight;
		[ProtoMember(1, IsRequired = true, Name=@"Code", DataFormat = DataFormat.TwosComplement)]
		public uint Code
		{
			get { return _Code; }
			set { _Code = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"X", DataFormat = DataFormat.TwosComplement)]
		public uint X
		{
			get { return _X; }
			set { _X = value; }
		}
		[ProtoMember(3, IsRequired = true, Name=@"Y", DataFormat = DataFormat.TwosComplement)]
		public uint Y
		{
			get { return _Y; }
			set { _Y = value; }
		}
		[ProtoMember(4, IsRequired = true, Name=@"Rank", DataFormat = DataFormat.TwosComplement)]
		public uint Rank
		{
			get { return _Rank; }
			set { _Rank = value; }
		}
		[ProtoMember(5, IsRequired = true, Name=@"Head", DataFormat = DataFormat.TwosComplement)]
		public uint Head
		{
			get { return _Head; }
			set { _Head = value; }
		}
		[ProtoMember(6, IsRequired = true, Name=@"ArmyName", DataFormat = DataFormat.Default)]
		public byte[] ArmyName
		{
			get { return _ArmyName; }
			set { _ArmyName = value; }
		}
		[ProtoMember(7, IsRequired = true, Name=@"Fight", DataFormat = DataFormat.TwosComplement)]
		public ulong Fight
		{
			get { return _Fight; }
			set { _Fight = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
