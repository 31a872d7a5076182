/*
 * Describes a chat speaker in nine required fields, numbered 1 to 9, and is embedded as Base by
 * the legion chat messages. Because every field is required, protobuf-net writes each value even
 * at zero or false, so a zero level or rank still appears on the wire.
 */
using System;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// The speaker of a chat line. Name and ArmyName are UTF-8 bytes; Time is already text.
	/// </summary>
	[Serializable, ProtoContract(Name=@"PBChatBase")]
	public partial class PBChatBase : IExtensible
	{
		private ulong _ID;
		private byte[] _Name;
		private uint _Level;
		private uint _Rank;
		private uint _Vip;
		private ulong _Fight;
		private byte[] _ArmyName;
		/// <summary>
		/// Unlike Name and ArmyName, this is a string, so protobuf-net encodes and decodes it as
		/// UTF-8 itself and callers get a ready string.
		/// </summary>
		private string _Time;
		private uint _Head;
		/// <summary>
		/// Field 9 as a varint: Head = 5 is written as key 0x48 then 0x05.
		/// </summary>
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
		[ProtoMember(4, IsRequired = true, Name=@"Rank", DataFormat = DataFormat.TwosComplement)]
		public uint Rank
		{
			get { return _Rank; }
			set { _Rank = value; }
		}
		[ProtoMember(5, IsRequired = true, Name=@"Vip", DataFormat = DataFormat.TwosComplement)]
		public uint Vip
		{
			get { return _Vip; }
			set { _Vip = value; }
		}
		[ProtoMember(6, IsRequired = true, Name=@"Fight", DataFormat = DataFormat.TwosComplement)]
		public ulong Fight
		{
			get { return _Fight; }
			set { _Fight = value; }
		}
		[ProtoMember(7, IsRequired = true, Name=@"ArmyName", DataFormat = DataFormat.Default)]
		public byte[] ArmyName
		{
			get { return _ArmyName; }
			set { _ArmyName = value; }
		}
		[ProtoMember(8, IsRequired = true, Name=@"Time", DataFormat = DataFormat.Default)]
		public string Time
		{
			get { return _Time; }
			set { _Time = value; }
		}
		[ProtoMember(9, IsRequired = true, Name=@"Head", DataFormat = DataFormat.TwosComplement)]
		public uint Head
		{
			get { return _Head; }
			set { _Head = value; }
		}
		/// <summary>
		/// Holds fields whose numbers this contract does not declare, so a message that is read and
		/// written again keeps them; Extensible creates it only when createIfMissing is true.
		/// </summary>
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
