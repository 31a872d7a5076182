/*
 * A server message pairing a ulong RoleID, in field 1, with a ulong Fight, in field 2. Both are
 * encoded as varints, and unknown fields go to the extension object.
 */
using System;
using ProtoBuf;
namespace packet {
  [global::ProtoBuf.ProtoContract(Name=@"SCBroLegionMemFightChange")]
  [global::System.Serializable]
  public partial class SCBroLegionMemFightChange : global::ProtoBuf.IExtensible {
    private ulong _RoleID;
    /// <summary>
    /// RoleID uses key 0x08. Large ulong IDs can take up to 10 varint bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"RoleID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong RoleID {
      get { return _RoleID; }
      set { _RoleID = value; }
    }
    private ulong _Fight;
    /// <summary>
    /// Fight uses key 0x10. Because it is required, a Fight of 0 is still sent, as 0x10 0x00.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong Fight {
      get { return _Fight; }
      set { _Fight = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
