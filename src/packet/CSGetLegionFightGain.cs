/*
 * Declares a protobuf-net message with no fields, so its encoded body is empty apart from any
 * unknown fields kept in the extension object; the type alone is the content.
 */
namespace packet
{
	using System;


	using ProtoBuf;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CSGetLegionFightGain")]
	public class CSGetLegionFightGain : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;

        public CSGetLegionFightGain() { }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
