/*
 * Asks for a map view centred on one point, sent as two required unsigned coordinates.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSLookMap")]
	public partial class CSLookMap : IExtensible
	{
		private uint _CenterX;
		private uint _CenterY;
		/// <summary>
		/// TwosComplement stores the uint as a plain varint, so small coordinates take few bytes; 0
		/// is still written because the field is required.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"CenterX", DataFormat = DataFormat.TwosComplement)]
		public uint CenterX
		{
			get { return _CenterX; }
			set { _CenterX = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"CenterY", DataFormat = DataFormat.TwosComplement)]
		public uint CenterY
		{
			get { return _CenterY; }
			set { _CenterY = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
