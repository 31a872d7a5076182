/*
 * An empty message whose type alone is the request; it has no fields, only the extension store for
 * unknown tags.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSMailAcceptClear")]
	public partial class CSMailAcceptClear : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
