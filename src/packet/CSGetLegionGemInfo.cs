/*
 * A client request with no fields. It therefore encodes to zero bytes unless unknown fields were
 * kept in the extension object.
 */
using System;
using ProtoBuf;
namespace packet {
  [global::ProtoBuf.ProtoContract(Name=@"CSGetLegionGemInfo")]
  [global::System.Serializable]
  public partial class CSGetLegionGemInfo : global::ProtoBuf.IExtensible {
    /// <summary>
    /// This is created lazily, through GetExtensionObject with createIfMissing set to true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
