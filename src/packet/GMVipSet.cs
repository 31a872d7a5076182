/*
 * Declares a protobuf-net contract holding a single unsigned level, Lvl, as field 1, plus the
 * store for undeclared fields.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"GMVipSet")]
	public partial class GMVipSet : IExtensible
	{
		private uint _Lvl;
		/// <summary>
		/// IsRequired makes protobuf-net write Lvl even at 0; Lvl = 300 becomes 0x08 0xAC 0x02.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"Lvl", DataFormat = DataFormat.TwosComplement)]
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
