using System;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// Asks for the map area around the role's base; sent under MsgID.CSLookBaseMapArea.
	/// </summary>
	[Serializable, ProtoContract(Name=@"CSLookBaseAreaMap")]
	public partial class CSLookBaseAreaMap : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
