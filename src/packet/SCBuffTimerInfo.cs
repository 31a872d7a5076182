/*
 * SCBuffTimerInfo sends a list of BuffParam entries, each naming a buff by BuffID and EffectID and
 * giving its SurplusTime as a signed 64-bit value. The list is created once without a setter, so
 * protobuf-net adds decoded entries to it, and an empty list contributes no bytes. The outer
 * message and BuffParam keep separate extension objects for fields they do not map.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace packet {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCBuffTimerInfo")]
  public class SCBuffTimerInfo : pb::IExtensible {
    
    private readonly global::System.Collections.Generic.List<packet.SCBuffTimerInfo.BuffParam> _Buffs = new global::System.Collections.Generic.List<packet.SCBuffTimerInfo.BuffParam>();
    /// <summary>
    /// Each entry is written as its own field-1 embedded message with tag 0x0A, since message lists
    /// have no packed form.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"Buffs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<packet.SCBuffTimerInfo.BuffParam> Buffs {
      get { return _Buffs; }
    }
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuffParam")]
    public class BuffParam : pb::IExtensible {
      
      private uint _BuffID;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"BuffID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint BuffID {
        get { return _BuffID; }
        set { _BuffID = value; }
      }
      private uint _EffectID;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"EffectID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint EffectID {
        get { return _EffectID; }
        set { _EffectID = value; }
      }
      private long _SurplusTime;
      /// <summary>
      /// All three BuffParam fields are required, so a SurplusTime of 0 is still written, and a
      /// negative value costs ten bytes because no zigzag is used.
      /// </summary>
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"SurplusTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long SurplusTime {
        get { return _SurplusTime; }
        set { _SurplusTime = value; }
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
