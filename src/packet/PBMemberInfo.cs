/*
 * Describes one legion member with twelve required fields numbered 1 to 12, and SCBroNewMember
 * carries it as Mem. Because every field is required, protobuf-net writes zeros and false values
 * too rather than leaving them out.
 */
using System;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// A legion member as the member list shows it.
	/// </summary>
	[Serializable, ProtoContract(Name=@"PBMemberInfo")]
	public partial class PBMemberInfo : IExtensible
	{
		private ulong _ID;
		private byte[] _Name;
		private uint _Level;
		private ulong _Fight;
		private uint _Contribute;
		/// <summary>
		/// A separate field from Contribute, number 6 against 5; nothing in this class ties the two
		/// values together.
		/// </summary>
		private uint _ContriWeekly;
		private PBLegionPos _Pos;
		/// <summary>
		/// A signed long under TwosComplement, which is a plain varint: a negative value takes the
		/// full ten bytes, while 0 takes one.
		/// </summary>
		private long _LastLogin;
		/// <summary>
		/// Raw bytes as field 9 (key 0x4A); decoding them to text is left to the reader.
		/// </summary>
		private byte[] _Signature;
		private uint _Vip;
		/// <summary>
		/// Field 11 as a varint 0 or 1; true is written as 0x58 0x01.
		/// </summary>
		private bool _Online;
		private uint _Head;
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
		[ProtoMember(4, IsRequired = true, Name=@"Fight", DataFormat = DataFormat.TwosComplement)]
		public ulong Fight
		{
			get { return _Fight; }
			set { _Fight = value; }
		}
		[ProtoMember(5, IsRequired = true, Name=@"Contribute", DataFormat = DataFormat.TwosComplement)]
		public uint Contribute
		{
			get { return _Contribute; }
			set { _Contribute = value; }
		}
		[ProtoMember(6, IsRequired = true, Name=@"ContriWeekly", DataFormat = DataFormat.TwosComplement)]
		public uint ContriWeekly
		{
			get { return _ContriWeekly; }
			set { _ContriWeekly = value; }
		}
		[ProtoMember(7, IsRequired = true, Name=@"Pos", DataFormat = DataFormat.TwosComplement)]
		public PBLegionPos Pos
		{
			get { return _Pos; }
			set { _Pos = value; }
		}
		[ProtoMember(8, IsRequired = true, Name=@"LastLogin", DataFormat = DataFormat.TwosComplement)]
		public long LastLogin
		{
			get { return _LastLogin; }
			set { _LastLogin = value; }
		}
		[ProtoMember(9, IsRequired = true, Name=@"Signature", DataFormat = DataFormat.Default)]
		public byte[] Signature
		{
			get { return _Signature; }
			set { _Signature = value; }
		}
		[ProtoMember(10, IsRequired = true, Name=@"Vip", DataFormat = DataFormat.TwosComplement)]
		public uint Vip
		{
			get { return _Vip; }
			set { _Vip = value; }
		}
		[ProtoMember(11, IsRequired = true, Name=@"Online", DataFormat = DataFormat.Default)]
		public bool Online
		{
			get { return _Online; }
			set { _Online = value; }
		}
		[ProtoMember(12, IsRequired = true, Name=@"Head", DataFormat = DataFormat.TwosComplement)]
		public uint Head
		{
			get { return _Head; }
			set { _Head = value; }
		}
		/// <summary>
		/// Keeps undeclared fields, so a member that is read and then written again does not lose
		/// them.
		/// </summary>
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
