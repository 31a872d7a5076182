using System;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// The account has no role yet: the client shows the create-role screen.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCCreateRole")]
	public partial class SCCreateRole : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
