/*
 * PBQueueParam describes one queue entry with six required fields: Id, Count and Index as unsigned
 * varints, AllTime and SurplusTime as signed 64-bit varints, and State as a PBQueueState enum.
 * Because every field is required, protobuf-net writes each one even when it is zero.
 * SCTroopProTimerInfo and SCTroopRefTimerInfo hold lists of this type, so changing a field number
 * here changes the wire form of those messages too.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;
using System.ComponentModel;

namespace packet {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBQueueParam")]
  public class PBQueueParam : pb::IExtensible {
    
    private uint _Id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Id {
      get { return _Id; }
      set { _Id = value; }
    }
    private uint _Count;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Count {
      get { return _Count; }
      set { _Count = value; }
    }
    private uint _Index;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Index {
      get { return _Index; }
      set { _Index = value; }
    }
    private long _AllTime;
    /// <summary>
    /// TwosComplement means no zigzag encoding, so a negative time such as -1 always takes ten
    /// bytes while small positive values stay short.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"AllTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long AllTime {
      get { return _AllTime; }
      set { _AllTime = value; }
    }
    private long _SurplusTime;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"SurplusTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long SurplusTime {
      get { return _SurplusTime; }
      set { _SurplusTime = value; }
    }
    private packet.PBQueueState _State;
    /// <summary>
    /// The enum is written as its numeric value in field 6, and its members come from PBQueueState.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"State", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public packet.PBQueueState State {
      get { return _State; }
      set { _State = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

#pragma warning restore 1591, 0612, 3021
#endregion
