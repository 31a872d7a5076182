/*
 * Answers with a single required ProtoErrorCode, Code, as field 1.
 */
using System;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// Reply to CSBeDefenseTroopReturn.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCBeDefenseTroopReturnBack")]
	public partial class SCBeDefenseTroopReturnBack : IExtensible
	{
		/// <summary>
		/// Required, so even SUCCESS (0) is sent, as 0x08 0x00, rather than left out.
		/// </summary>
		private ProtoErrorCode _Code;
		[ProtoMember(1, IsRequired = true, Name=@"Code", DataFormat = DataFormat.TwosComplement)]
		public ProtoErrorCode Code
		{
			get { return _Code; }
			set { _Code = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
