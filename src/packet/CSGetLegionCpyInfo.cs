/*
 * A client request that carries a single uint ID as protobuf field 1. protobuf-net reads and
 * writes it through the attributes below, and any fields it does not recognise are kept in the
 * extension object.
 */
using System;
using ProtoBuf;
namespace packet {
  [global::ProtoBuf.ProtoContract(Name=@"CSGetLegionCpyInfo")]
  [global::System.Serializable]
  public partial class CSGetLegionCpyInfo : global::ProtoBuf.IExtensible {
    private uint _ID;
    /// <summary>
    /// IsRequired means ID is written even when it is 0, which produces key 0x08 followed by a
    /// single 0x00 byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint ID {
      get { return _ID; }
      set { _ID = value; }
    }
    /// <summary>
    /// This stays null until protobuf-net asks for it with createIfMissing set to true, for example
    /// when unknown fields arrive.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
