/*
 * CSSubmitQuest carries one required unsigned ID in field 1, which protobuf-net writes even when
 * 0, and keeps unknown wire fields in the extension object.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;
using System.ComponentModel;

namespace packet {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSSubmitQuest")]
  public class CSSubmitQuest : pb::IExtensible {
    
    private uint _ID;
    /// <summary>
    /// ID 1 encodes as two bytes, tag 0x08 then 0x01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint ID {
      get { return _ID; }
      set { _ID = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

#pragma warning restore 1591, 0612, 3021
#endregion
