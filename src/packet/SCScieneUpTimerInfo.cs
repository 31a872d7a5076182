/*
 * SCScieneUpTimerInfo carries ScienceQueue, a list of ScieneParam entries, each with an unsigned
 * Id, signed 64-bit AllTime and SurplusTime, and a PBQueueState. All four entry fields are
 * required and are written even when zero. The list is get-only and filled in place, and both
 * levels keep their own extension objects.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace packet {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCScieneUpTimerInfo")]
  public class SCScieneUpTimerInfo : pb::IExtensible {
    
    private readonly global::System.Collections.Generic.List<packet.SCScieneUpTimerInfo.ScieneParam> _ScienceQueue = new global::System.Collections.Generic.List<packet.SCScieneUpTimerInfo.ScieneParam>();
    /// <summary>
    /// The entries are repeated embedded messages, one field-1 record per entry, in list order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"ScienceQueue", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<packet.SCScieneUpTimerInfo.ScieneParam> ScienceQueue {
      get { return _ScienceQueue; }
    }
    
    /// <summary>
    /// ScieneParam resembles PBQueueParam but cannot stand in for it on the wire, because here
    /// AllTime is field 2 and State is field 4 while PBQueueParam uses fields 4 and 6 for them.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ScieneParam")]
    public class ScieneParam : pb::IExtensible {
      
      private uint _Id;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint Id {
        get { return _Id; }
        set { _Id = value; }
      }
      private long _AllTime;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"AllTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long AllTime {
        get { return _AllTime; }
        set { _AllTime = value; }
      }
      private long _SurplusTime;
      /// <summary>
      /// With no zigzag, a SurplusTime of -1 takes ten bytes while 100 takes one.
      /// </summary>
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"SurplusTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long SurplusTime {
        get { return _SurplusTime; }
        set { _SurplusTime = value; }
      }
      private packet.PBQueueState _State;
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"State", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public packet.PBQueueState State {
        get { return _State; }
        set { _State = value; }
      }
      private pb::IExtension extensionObject;
      pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
        { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

#pragma warning restore 1591, 0612, 3021
#endregion
