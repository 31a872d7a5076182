/*
 * Requests assembly of one piece, identified by a required unsigned PieceID in tag 1.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSPieceAssemble")]
	public partial class CSPieceAssemble : IExtensible
	{
		private uint _PieceID;
		/// <summary>
		/// Plain varint encoding; the value is always written because the field is required.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"PieceID", DataFormat = DataFormat.TwosComplement)]
		public uint PieceID
		{
			get { return _PieceID; }
			set { _PieceID = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
