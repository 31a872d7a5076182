/*
 * Carries five ulong resource figures as required protobuf-net fields 1 to 5, in the same order
 * and types as SCResOutputChange and SCResourceChange. Only the message type tells the three
 * apart.
 */
using System;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// The storage volume of each resource.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCResVolumeChange")]
	public partial class SCResVolumeChange : IExtensible
	{
		/// <summary>
		/// Each is written even when zero; a value of 150 takes two varint bytes after its one-byte
		/// tag.
		/// </summary>
		private ulong _Iron;
		private ulong _Nickel;
		private ulong _HeavyOil;
		private ulong _DU;
		private ulong _Amethyst;
		[ProtoMember(1, IsRequired = true, Name=@"Iron", DataFormat = DataFormat.TwosComplement)]
		public ulong Iron
		{
			get { return _Iron; }
			set { _Iron = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"Nickel", DataFormat = DataFormat.TwosComplement)]
		public ulong Nickel
		{
			get { return _Nickel; }
			set { _Nickel = value; }
		}
		[ProtoMember(3, IsRequired = true, Name=@"HeavyOil", DataFormat = DataFormat.TwosComplement)]
		public ulong HeavyOil
		{
			get { return _HeavyOil; }
			set { _HeavyOil = value; }
		}
		[ProtoMember(4, IsRequired = true, Name=@"DU", DataFormat = DataFormat.TwosComplement)]
		public ulong DU
		{
			get { return _DU; }
			set { _DU = value; }
		}
		[ProtoMember(5, IsRequired = true, Name=@"Amethyst", DataFormat = DataFormat.TwosComplement)]
		public ulong Amethyst
		{
			get { return _Amethyst; }
			set { _Amethyst = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
