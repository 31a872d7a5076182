/*
 * Names one received mail to delete by its unsigned Index, tag 1.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSMailAcceptDel")]
	public partial class CSMailAcceptDel : IExtensible
	{
		private uint _Index;
		/// <summary>
		/// Index is required, so an index of 0 is still written and reaches the reader as an
		/// explicit value.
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
