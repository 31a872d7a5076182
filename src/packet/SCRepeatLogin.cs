/*
 * Declares no fields, so it serialises to zero bytes unless extension data is present; the message
 * type alone carries its meaning.
 */
using System;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// The account logged in elsewhere.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCRepeatLogin")]
	public partial class SCRepeatLogin : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
