/*
 * A client request with one uint ID in field 1. The ID is encoded as a varint and preceded by the
 * key byte 0x08, and unknown fields are kept in the extension object.
 */
using System;
using ProtoBuf;
namespace packet {
  [global::ProtoBuf.ProtoContract(Name=@"CSGetLegionCpyReward")]
  [global::System.Serializable]
  public partial class CSGetLegionCpyReward : global::ProtoBuf.IExtensible {
    private uint _ID;
    /// <summary>
    /// For example, ID 300 encodes as 0x08 0xAC 0x02. The low seven bits give 0xAC once the
    /// continuation bit is set, and the remaining bits give 0x02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint ID {
      get { return _ID; }
      set { _ID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
