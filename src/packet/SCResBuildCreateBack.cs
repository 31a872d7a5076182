/*
 * Returns the outcome of a build request as five required protobuf-net fields. Code, BuildingID,
 * Index and Pos are uint varints, and Time is a signed long. The class only holds these values; it
 * does not check or relate them.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"SCResBuildCreateBack")]
	public partial class SCResBuildCreateBack : IExtensible
	{
		private uint _Code;
		private uint _BuildingID;
		private uint _Index;
		private uint _Pos;
		/// <summary>
		/// The only signed field here; under TwosComplement a negative Time takes ten varint bytes,
		/// while a small positive value takes one or two.
		/// </summary>
		private long _Time;
		[ProtoMember(1, IsRequired = true, Name=@"Code", DataFormat = DataFormat.TwosComplement)]
		public uint Code
		{
			get { return _Code; }
			set { _Code = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"BuildingID", DataFormat = DataFormat.TwosComplement)]
		public uint BuildingID
		{
			get { return _BuildingID; }
			set { _BuildingID = value; }
		}
		[ProtoMember(3, IsRequired = true, Name=@"Index", DataFormat = DataFormat.TwosComplement)]
		public uint Index
		{
			get { return _Index; }
			set { _Index = value; }
		}
		[ProtoMember(4, IsRequired = true, Name=@"Pos", DataFormat = DataFormat.TwosComplement)]
		public uint Pos
		{
			get { return _Pos; }
			set { _Pos = value; }
		}
		[ProtoMember(5, IsRequired = true, Name=@"Time", DataFormat = DataFormat.TwosComplement)]
		public long Time
		{
			get { return _Time; }
			set { _Time = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
