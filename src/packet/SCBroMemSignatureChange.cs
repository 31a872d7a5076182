/*
 * A server message pairing a ulong RoleID, in field 1, with raw Signature bytes, in field 2. The
 * RoleID is a varint and the signature is length-delimited, and unknown fields are kept in the
 * extension object.
 */
using System;
using ProtoBuf;
namespace packet {
  [global::ProtoBuf.ProtoContract(Name=@"SCBroMemSignatureChange")]
  [global::System.Serializable]
  public partial class SCBroMemSignatureChange : global::ProtoBuf.IExtensible {
    private ulong _RoleID;
    /// <summary>
    /// RoleID is written under key 0x08 as a varint of up to 10 bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"RoleID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong RoleID {
      get { return _RoleID; }
      set { _RoleID = value; }
    }
    private byte[] _Signature;
    /// <summary>
    /// Signature uses key 0x12, then a length, then the bytes. An empty array encodes as just 0x12
    /// 0x00.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Signature", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] Signature {
      get { return _Signature; }
      set { _Signature = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
