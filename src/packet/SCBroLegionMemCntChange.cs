/*
 * A server message carrying a single uint MemCnt in protobuf field 1. Unknown fields are held in
 * the extension object.
 */
using System;
using ProtoBuf;
namespace packet {
  [global::ProtoBuf.ProtoContract(Name=@"SCBroLegionMemCntChange")]
  [global::System.Serializable]
  public partial class SCBroLegionMemCntChange : global::ProtoBuf.IExtensible {
    private uint _MemCnt;
    /// <summary>
    /// MemCnt is a varint, so a count of 128 needs two bytes: 0x08 0x80 0x01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"MemCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint MemCnt {
      get { return _MemCnt; }
      set { _MemCnt = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
