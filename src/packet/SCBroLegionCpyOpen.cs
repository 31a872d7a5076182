/*
 * A server message whose only field is a uint ID, in protobuf field 1. Unknown fields are
 * preserved in the extension object.
 */
using System;
using ProtoBuf;
namespace packet {
  [global::ProtoBuf.ProtoContract(Name=@"SCBroLegionCpyOpen")]
  [global::System.Serializable]
  public partial class SCBroLegionCpyOpen : global::ProtoBuf.IExtensible {
    private uint _ID;
    /// <summary>
    /// Because the field is required, it is always written. ID 1 costs two bytes, 0x08 0x01.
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
