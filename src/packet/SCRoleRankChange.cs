/*
 * A protobuf-net message with one required unsigned rank at field 1, which is written even when 0.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"SCRoleRankChange")]
	public partial class SCRoleRankChange : IExtensible
	{
		private uint _Rank;
		[ProtoMember(1, IsRequired = true, Name=@"Rank", DataFormat = DataFormat.TwosComplement)]
		public uint Rank
		{
			get { return _Rank; }
			set { _Rank = value; }
		}
		/// <summary>
		/// Keeps unknown payload fields for round-tripping.
		/// </summary>
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
