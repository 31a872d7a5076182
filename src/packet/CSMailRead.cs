/*
 * Marks one mail as read, identified by a required unsigned Index in tag 1.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSMailRead")]
	public partial class CSMailRead : IExtensible
	{
		private uint _Index;
		/// <summary>
		/// Written as a varint; a default of 0 is still sent because the field is required.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"Index", DataFormat = DataFormat.TwosComplement)]
		public uint Index
		{
			get { return _Index; }
			set { _Index = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
