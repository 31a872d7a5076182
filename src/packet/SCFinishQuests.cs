/*
 * SCFinishQuests holds only a list of unsigned quest ids in field 1, filled in place when read.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace packet {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCFinishQuests")]
  public class SCFinishQuests : pb::IExtensible {
    
    private readonly global::System.Collections.Generic.List<uint> _Quests = new global::System.Collections.Generic.List<uint>();
    /// <summary>
    /// The list is not packed, so ids 3 and 7 encode as 08 03 08 07 with one tag per id, and an
    /// empty list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"Quests", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> Quests {
      get { return _Quests; }
    }
    
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

#pragma warning restore 1591, 0612, 3021
#endregion
