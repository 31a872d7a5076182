/*
 * SCTroopProTimerInfo sends two separate lists of PBQueueParam, ProductionQueue1 in field 1 and
 * ProductionQueue2 in field 2. Each list is get-only and filled in place, so entries keep their
 * wire order within their own list, and an empty list adds no bytes.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace packet {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCTroopProTimerInfo")]
  public class SCTroopProTimerInfo : pb::IExtensible {
    
    private readonly global::System.Collections.Generic.List<packet.PBQueueParam> _ProductionQueue1 = new global::System.Collections.Generic.List<packet.PBQueueParam>();
    [global::ProtoBuf.ProtoMember(1, Name=@"ProductionQueue1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<packet.PBQueueParam> ProductionQueue1 {
      get { return _ProductionQueue1; }
    }
    
    private readonly global::System.Collections.Generic.List<packet.PBQueueParam> _ProductionQueue2 = new global::System.Collections.Generic.List<packet.PBQueueParam>();
    /// <summary>
    /// Field-2 records, tag 0x12, go only to this list and never to ProductionQueue1, even when the
    /// two are interleaved on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"ProductionQueue2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<packet.PBQueueParam> ProductionQueue2 {
      get { return _ProductionQueue2; }
    }
  
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

#pragma warning restore 1591, 0612, 3021
#endregion
