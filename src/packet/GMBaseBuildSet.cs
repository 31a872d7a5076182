/*
 * Pairs CellID as field 1 with Lvl as field 2, both required unsigned varints; CellID 5 and Lvl 10
 * give the body 08 05 10 0A.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"GMBaseBuildSet")]
	public partial class GMBaseBuildSet : IExtensible
	{
		private uint _CellID;
		private uint _Lvl;
		[ProtoMember(1, IsRequired = true, Name=@"CellID", DataFormat = DataFormat.TwosComplement)]
		public uint CellID
		{
			get { return _CellID; }
			set { _CellID = value; }
		}
		/// <summary>
		/// IsRequired makes protobuf-net write Lvl even when it is 0.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name=@"Lvl", DataFormat = DataFormat.TwosComplement)]
		public uint Lvl
		{
			get { return _Lvl; }
			set { _Lvl = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
