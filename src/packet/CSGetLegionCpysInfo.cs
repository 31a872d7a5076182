/*
 * A client request with no fields of its own. It serializes to an empty payload unless unknown
 * fields were stored in the extension object.
 */
using System;
using ProtoBuf;
namespace packet {
  [global::ProtoBuf.ProtoContract(Name=@"CSGetLegionCpysInfo")]
  [global::System.Serializable]
  public partial class CSGetLegionCpysInfo : global::ProtoBuf.IExtensible {
    /// <summary>
    /// This is filled only when unknown fields arrive; otherwise it stays null.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
