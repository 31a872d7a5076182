/*
 * Message contract with no members of its own; an instance serializes to nothing but any retained
 * unknown fields.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSGetLegionApplierInfo")]
	public partial class CSGetLegionApplierInfo : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
