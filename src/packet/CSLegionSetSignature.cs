/*
 * A client request whose only field is Signature, held as raw bytes in field 1. No text encoding
 * is applied here, so both sides must agree on how these bytes map to characters.
 */
using System;
using ProtoBuf;
namespace packet {
  [global::ProtoBuf.ProtoContract(Name=@"CSLegionSetSignature")]
  [global::System.Serializable]
  public partial class CSLegionSetSignature : global::ProtoBuf.IExtensible {
    private byte[] _Signature;
    /// <summary>
    /// The field is written length-delimited: key 0x0A, then the byte count as a varint, then the
    /// bytes. A 3-byte array therefore takes 5 bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Signature", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] Signature {
      get { return _Signature; }
      set { _Signature = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
