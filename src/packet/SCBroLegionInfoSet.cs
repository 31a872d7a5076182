/*
 * Sends EnterType, NeedLvl, NeedFight and Notice as required fields 1 to 4, so one message carries
 * the whole settings set.
 */
using System;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// The legion settings changed.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCBroLegionInfoSet")]
	public partial class SCBroLegionInfoSet : IExtensible
	{
		private PBEnterType _EnterType;
		private uint _NeedLvl;
		/// <summary>
		/// A uint, so it tops out at 4294967295, while the Fight fields of PBApplierInfo and
		/// PBMemberInfo are ulong.
		/// </summary>
		private uint _NeedFight;
		/// <summary>
		/// Raw bytes as field 4, key 0x22, left to the reader to decode.
		/// </summary>
		private byte[] _Notice;
		[ProtoMember(1, IsRequired = true, Name=@"EnterType", DataFormat = DataFormat.TwosComplement)]
		public PBEnterType EnterType
		{
			get { return _EnterType; }
			set { _EnterType = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"NeedLvl", DataFormat = DataFormat.TwosComplement)]
		public uint NeedLvl
		{
			get { return _NeedLvl; }
			set { _NeedLvl = value; }
		}
		[ProtoMember(3, IsRequired = true, Name=@"NeedFight", DataFormat = DataFormat.TwosComplement)]
		public uint NeedFight
		{
			get { return _NeedFight; }
			set { _NeedFight = value; }
		}
		[ProtoMember(4, IsRequired = true, Name=@"Notice", DataFormat = DataFormat.Default)]
		public byte[] Notice
		{
			get { return _Notice; }
			set { _Notice = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
