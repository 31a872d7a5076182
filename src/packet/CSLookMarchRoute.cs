/*
 * Two required unsigned varints, x as field 1 and y as field 2; with x = 10 and y = 300 the body
 * is 08 0A 10 AC 02.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSLookMarchRoute")]
	public partial class CSLookMarchRoute : IExtensible
	{
		/// <summary>
		/// Both are uint, so neither can carry a negative value.
		/// </summary>
		private uint _x;
		private uint _y;
		[ProtoMember(1, IsRequired = true, Name=@"x", DataFormat = DataFormat.TwosComplement)]
		public uint x
		{
			get { return _x; }
			set { _x = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"y", DataFormat = DataFormat.TwosComplement)]
		public uint y
		{
			get { return _y; }
			set { _y = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
