/*
 * Wraps one PBMemberInfo as required field 1.
 */
using System;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// A new member joined the legion.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCBroNewMember")]
	public partial class SCBroNewMember : IExtensible
	{
		/// <summary>
		/// Embedded length-prefixed under key 0x0A, so all twelve member fields arrive inside one
		/// message.
		/// </summary>
		private PBMemberInfo _Mem;
		[ProtoMember(1, IsRequired = true, Name=@"Mem", DataFormat = DataFormat.Default)]
		public PBMemberInfo Mem
		{
			get { return _Mem; }
			set { _Mem = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
