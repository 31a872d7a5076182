/*
 * SCTroopRefTimerInfo carries one list, RefitQueue, of PBQueueParam entries in field 1, so it
 * shares its entry layout with SCTroopProTimerInfo.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace packet {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCTroopRefTimerInfo")]
  public class SCTroopRefTimerInfo : pb::IExtensible {
    
    private readonly global::System.Collections.Generic.List<packet.PBQueueParam> _RefitQueue = new global::System.Collections.Generic.List<packet.PBQueueParam>();
    /// <summary>
    /// The list is get-only and never null, and deserializing into a used instance appends to its
    /// existing entries.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"RefitQueue", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<packet.PBQueueParam> RefitQueue {
      get { return _RefitQueue; }
    }
  
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

#pragma warning restore 1591, 0612, 3021
#endregion
