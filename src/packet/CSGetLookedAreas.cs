/*
 * Member-less protobuf-net message whose only state is the lazily created extension object for
 * unrecognized fields.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSGetLookedAreas")]
	public partial class CSGetLookedAreas : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
