/*
 * A server message with no fields, so it encodes to an empty payload unless unknown fields were
 * stored.
 */
using System;
using ProtoBuf;
namespace packet {
  [global::ProtoBuf.ProtoContract(Name=@"SCBroLegionCpyReset")]
  [global::System.Serializable]
  public partial class SCBroLegionCpyReset : global::ProtoBuf.IExtensible {
    /// <summary>
    /// This stays null until protobuf-net requests it with createIfMissing set to true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
