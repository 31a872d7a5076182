/*
 * Carries one gold card state as a protobuf-net message: Idx on tag 1, Days on tag 2 and CanReward
 * on tag 3, all required.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"SCGoldCardStateInfo")]
	public partial class SCGoldCardStateInfo : IExtensible
	{
		private uint _Idx;
		/// <summary>
		/// Days is a signed int sent as a plain varint, so a negative count would take ten bytes
		/// rather than one.
		/// </summary>
		private int _Days;
		private bool _CanReward;
		[ProtoMember(1, IsRequired = true, Name=@"Idx", DataFormat = DataFormat.TwosComplement)]
		public uint Idx
		{
			get { return _Idx; }
			set { _Idx = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"Days", DataFormat = DataFormat.TwosComplement)]
		public int Days
		{
			get { return _Days; }
			set { _Days = value; }
		}
		[ProtoMember(3, IsRequired = true, Name=@"CanReward", DataFormat = DataFormat.Default)]
		public bool CanReward
		{
			get { return _CanReward; }
			set { _CanReward = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
