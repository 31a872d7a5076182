/*
 * Five required signed longs, Iron, Lead, Oil, Ti and Crys, as varint fields 1 to 5 in
 * TwosComplement form; each is written even when 0, so an all-zero message is ten bytes.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"GMResChange")]
	public partial class GMResChange : IExtensible
	{
		private long _Iron;
		private long _Lead;
		private long _Oil;
		private long _Ti;
		private long _Crys;
		/// <summary>
		/// A negative long such as -500 takes ten bytes after its tag, because TwosComplement
		/// sign-extends to 64 bits instead of using ZigZag encoding.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"Iron", DataFormat = DataFormat.TwosComplement)]
		public long Iron
		{
			get { return _Iron; }
			set { _Iron = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"Lead", DataFormat = DataFormat.TwosComplement)]
		public long Lead
		{
			get { return _Lead; }
			set { _Lead = value; }
		}
		[ProtoMember(3, IsRequired = true, Name=@"Oil", DataFormat = DataFormat.TwosComplement)]
		public long Oil
		{
			get { return _Oil; }
			set { _Oil = value; }
		}
		[ProtoMember(4, IsRequired = true, Name=@"Ti", DataFormat = DataFormat.TwosComplement)]
		public long Ti
		{
			get { return _Ti; }
			set { _Ti = value; }
		}
		[ProtoMember(5, IsRequired = true, Name=@"Crys", DataFormat = DataFormat.TwosComplement)]
		public long Crys
		{
			get { return _Crys; }
			set { _Crys = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
