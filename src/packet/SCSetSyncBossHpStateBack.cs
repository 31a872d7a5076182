/*
 * Carries a boss's total and current hit points as two required unsigned 64-bit varints under tags
 * 1 and 2, with no result code.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"SCSetSyncBossHpStateBack")]
	public partial class SCSetSyncBossHpStateBack : IExtensible
	{
		private ulong _TotalHp;
		/// <summary>
		/// Nothing here keeps CurHp at or below TotalHp; the values are stored as received.
		/// </summary>
		private ulong _CurHp;
		[ProtoMember(1, IsRequired = true, Name=@"TotalHp", DataFormat = DataFormat.TwosComplement)]
		public ulong TotalHp
		{
			get { return _TotalHp; }
			set { _TotalHp = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"CurHp", DataFormat = DataFormat.TwosComplement)]
		public ulong CurHp
		{
			get { return _CurHp; }
			set { _CurHp = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
