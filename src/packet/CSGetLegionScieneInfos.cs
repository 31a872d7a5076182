/*
 * Declares no fields, so serializing a new instance yields zero bytes; only captured unknown
 * fields add content.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSGetLegionScieneInfos")]
	public partial class CSGetLegionScieneInfos : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
