/*
 * Sends five required uint fields, tags 1 to 5, each as a varint. Because all five are required,
 * every one is written on each send, including the Index and Pos of a base building.
 */
using System;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// A building finished; CellID 0 means a resource building (Index, Pos), else a base building.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCBuildTimeOver")]
	public partial class SCBuildTimeOver : IExtensible
	{
		private uint _CellID;
		private uint _Index;
		private uint _Pos;
		/// <summary>
		/// OldBuildID and NewBuildID are independent values, and nothing in this class ties them
		/// together.
		/// </summary>
		private uint _OldBuildID;
		private uint _NewBuildID;
		[ProtoMember(1, IsRequired = true, Name=@"CellID", DataFormat = DataFormat.TwosComplement)]
		public uint CellID
		{
			get { return _CellID; }
			set { _CellID = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"Index", DataFormat = DataFormat.TwosComplement)]
		public uint Index
		{
			get { return _Index; }
			set { _Index = value; }
		}
		[ProtoMember(3, IsRequired = true, Name=@"Pos", DataFormat = DataFormat.TwosComplement)]
		public uint Pos
		{
			get { return _Pos; }
			set { _Pos = value; }
		}
		[ProtoMember(4, IsRequired = true, Name=@"OldBuildID", DataFormat = DataFormat.TwosComplement)]
		public uint OldBuildID
		{
			get { return _OldBuildID; }
			set { _OldBuildID = value; }
		}
		[ProtoMember(5, IsRequired = true, Name=@"NewBuildID", DataFormat = DataFormat.TwosComplement)]
		public uint NewBuildID
		{
			get { return _NewBuildID; }
			set { _NewBuildID = value; }
		}
		/// <summary>
		/// Stores tags read from the wire that the contract doesn't declare, so extra fields are
		/// kept rather than dropped.
		/// </summary>
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
