/*
 * Carries Pos as field 1 and Lvl as field 2, both required unsigned varints; Pos 3 and Lvl 15
 * encode as 08 03 10 0F.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"GMResBuildSet")]
	public partial class GMResBuildSet : IExtensible
	{
		private uint _Pos;
		private uint _Lvl;
		[ProtoMember(1, IsRequired = true, Name=@"Pos", DataFormat = DataFormat.TwosComplement)]
		public uint Pos
		{
			get { return _Pos; }
			set { _Pos = value; }
		}
		/// <summary>
		/// Both fields are written even when 0, because of IsRequired.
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
