using System;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// Server list notice; the client reads nothing from it.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCServiceList")]
	public partial class SCServiceList : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
