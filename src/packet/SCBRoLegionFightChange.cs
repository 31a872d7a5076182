/*
 * A server message carrying one ulong Fight value in protobuf field 1, encoded as a varint.
 * Unknown fields are held by the extension object.
 */
using System;
using ProtoBuf;
namespace packet {
  [global::ProtoBuf.ProtoContract(Name=@"SCBroLegionFightChange")]
  [global::System.Serializable]
  public partial class SCBroLegionFightChange : global::ProtoBuf.IExtensible {
    private ulong _Fight;
    /// <summary>
    /// A ulong varint takes between 1 and 10 bytes. For example, Fight 1000 encodes as key 0x08,
    /// then 0xE8 0x07.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong Fight {
      get { return _Fight; }
      set { _Fight = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
