/*
 * Type and Lvl are required unsigned varints 1 and 2; Type is a plain uint rather than an enum, so
 * any number encodes without a range check.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"GMScieneSet")]
	public partial class GMScieneSet : IExtensible
	{
		private uint _Type;
		private uint _Lvl;
		[ProtoMember(1, IsRequired = true, Name=@"Type", DataFormat = DataFormat.TwosComplement)]
		public uint Type
		{
			get { return _Type; }
			set { _Type = value; }
		}
		/// <summary>
		/// A Lvl of 0 still goes out as 10 00.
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
