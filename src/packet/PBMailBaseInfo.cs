/*
 * Holds the fields common to a mail, which PBMailSend and PBMailAccept share through their
 * required Base field. All six fields are required, so an unread mail still carries Readed = false
 * on the wire.
 */
using System;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// The part every mail has, sent or received. Title and Content are UTF-8 bytes.
	/// </summary>
	[Serializable, ProtoContract(Name=@"PBMailBaseInfo")]
	public partial class PBMailBaseInfo : IExtensible
	{
		private uint _Index;
		private ulong _RoleID;
		private byte[] _Title;
		private byte[] _Content;
		/// <summary>
		/// A string, so protobuf-net converts it to and from UTF-8 itself, unlike Title and
		/// Content.
		/// </summary>
		private string _Time;
		/// <summary>
		/// A bool travels as a varint 0 or 1; false goes out as key 0x30 then 0x00.
		/// </summary>
		private bool _Readed;
		[ProtoMember(1, IsRequired = true, Name=@"Index", DataFormat = DataFormat.TwosComplement)]
		public uint Index
		{
			get { return _Index; }
			set { _Index = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"RoleID", DataFormat = DataFormat.TwosComplement)]
		public ulong RoleID
		{
			get { return _RoleID; }
			set { _RoleID = value; }
		}
		[ProtoMember(3, IsRequired = true, Name=@"Title", DataFormat = DataFormat.Default)]
		public byte[] Title
		{
			get { return _Title; }
			set { _Title = value; }
		}
		[ProtoMember(4, IsRequired = true, Name=@"Content", DataFormat = DataFormat.Default)]
		public byte[] Content
		{
			get { return _Content; }
			set { _Content = value; }
		}
		[ProtoMember(5, IsRequired = true, Name=@"Time", DataFormat = DataFormat.Default)]
		public string Time
		{
			get { return _Time; }
			set { _Time = value; }
		}
		[ProtoMember(6, IsRequired = true, Name=@"Readed", DataFormat = DataFormat.Default)]
		public bool Readed
		{
			get { return _Readed; }
			set { _Readed = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
