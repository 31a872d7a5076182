/*
 * CSGetSelfLevelRank is an empty protobuf-net contract whose encoding is zero bytes, and the only
 * state it can hold is the extension object for undeclared fields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;
using System.ComponentModel;

namespace packet {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGetSelfLevelRank")]
  public class CSGetSelfLevelRank : pb::IExtensible {
    
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

#pragma warning restore 1591, 0612, 3021
#endregion
