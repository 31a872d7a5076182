/*
 * A server message with one uint ID in field 1, encoded as a varint. Extra fields that are not
 * recognised are kept in the extension object.
 */
using System;
using ProtoBuf;
namespace packet {
  [global::ProtoBuf.ProtoContract(Name=@"SCBroLegionCpyOver")]
  [global::System.Serializable]
  public partial class SCBroLegionCpyOver : global::ProtoBuf.IExtensible {
    private uint _ID;
    /// <summary>
    /// Values up to 127 fit in one varint byte after the key 0x08; 127 encodes as 0x08 0x7F.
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
