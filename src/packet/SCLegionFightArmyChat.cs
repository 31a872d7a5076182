/*
 * Carries a battle shared to the legion chat as a protobuf-net message: the PBChatBase header, the
 * raw Content bytes, an SCBattleReport and a Pos, all required, on tags 1 to 4.
 */
using System;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// A legion war battle shared in the legion chat.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCLegionFightArmyChat")]
	public partial class SCLegionFightArmyChat : IExtensible
	{
		private PBChatBase _Base;
		private byte[] _Content;
		/// <summary>
		/// Base and Report are embedded messages, each written as a length-prefixed block under its
		/// own tag.
		/// </summary>
		private SCBattleReport _Report;
		/// <summary>
		/// Pos is the one field here that SCLegionFightWorldChat does not carry; it goes as an
		/// unsigned varint on tag 4.
		/// </summary>
		private uint _Pos;
		[ProtoMember(1, IsRequired = true, Name=@"Base", DataFormat = DataFormat.Default)]
		public PBChatBase Base
		{
			get { return _Base; }
			set { _Base = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"Content", DataFormat = DataFormat.Default)]
		public byte[] Content
		{
			get { return _Content; }
			set { _Content = value; }
		}
		[ProtoMember(3, IsRequired = true, Name=@"Report", DataFormat = DataFormat.Default)]
		public SCBattleReport Report
		{
			get { return _Report; }
			set { _Report = value; }
		}
		[ProtoMember(4, IsRequired = true, Name=@"Pos", DataFormat = DataFormat.TwosComplement)]
		public uint Pos
		{
			get { return _Pos; }
			set { _Pos = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
