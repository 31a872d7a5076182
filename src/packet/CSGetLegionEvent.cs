/*
 * A client request that carries a single uint Idx. The attributes below map it to protobuf field
 * 1, and unrecognised fields go to the extension object.
 */
using System;
using ProtoBuf;
namespace packet {
  [global::ProtoBuf.ProtoContract(Name=@"CSGetLegionEvent")]
  [global::System.Serializable]
  public partial class CSGetLegionEvent : global::ProtoBuf.IExtensible {
    private uint _Idx;
    /// <summary>
    /// Idx is written as a varint, so Idx 5 becomes 0x08 0x05. Values of 128 and above need a
    /// second byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Idx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Idx {
      get { return _Idx; }
      set { _Idx = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
