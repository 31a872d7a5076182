/*
 * SCActionTimerInfo carries a list of BattleQueueParam entries, and each entry has its own Troops
 * list of TroopParam entries, so the wire form is two levels of repeated embedded messages. Each
 * BattleQueueParam pairs a TroopState with an opaque Info byte array, two signed time values,
 * three unsigned 64-bit values and three optional unsigned values that are left out when zero.
 * Lists are created once and exposed without setters, so protobuf-net fills them in place while
 * reading. The outer message and both nested classes each keep their own extension object for
 * fields they do not map.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace packet {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCActionTimerInfo")]
  public class SCActionTimerInfo : pb::IExtensible {
    
    /// <summary>
    /// The list is readonly and never null, so an empty list writes nothing, and deserializing into
    /// an instance that already has entries appends to them instead of replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<packet.SCActionTimerInfo.BattleQueueParam> _BattleQueue = new global::System.Collections.Generic.List<packet.SCActionTimerInfo.BattleQueueParam>();
    /// <summary>
    /// The list is not packed: each entry is its own field-1 record, tag 0x0A, followed by its byte
    /// length and the embedded BattleQueueParam.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"BattleQueue", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<packet.SCActionTimerInfo.BattleQueueParam> BattleQueue {
      get { return _BattleQueue; }
    }
    
    /// <summary>
    /// TroopParam is a nested message of three required unsigned values, Pos, Id and Count, in
    /// fields 1 to 3, and here it appears only inside BattleQueueParam.Troops.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TroopParam")]
    public class TroopParam : pb::IExtensible {
      
      private uint _Pos;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint Pos {
        get { return _Pos; }
        set { _Pos = value; }
      }
      private uint _Id;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint Id {
        get { return _Id; }
        set { _Id = value; }
      }
      private uint _Count;
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint Count {
        get { return _Count; }
        set { _Count = value; }
      }
      private pb::IExtension extensionObject;
      pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
        { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// BattleQueueParam is one entry of the outer BattleQueue, in which fields 1 to 9 are required
    /// and always written while fields 10 to 12 are optional.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleQueueParam")]
    public class BattleQueueParam : pb::IExtensible {
      
      private uint _Index;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint Index {
        get { return _Index; }
        set { _Index = value; }
      }
      private packet.SCActionTimerInfo.TroopState _State;
      /// <summary>
      /// State is stored as its TroopState number, so Go (0) is still written because the field is
      /// required.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"State", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public packet.SCActionTimerInfo.TroopState State {
        get { return _State; }
        set { _State = value; }
      }
      private byte[] _Info;
      /// <summary>
      /// Info is raw bytes in a length-delimited field, and this class places no format on its
      /// content.
      /// </summary>
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Info", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public byte[] Info {
        get { return _Info; }
        set { _Info = value; }
      }
      private long _AllTime;
      /// <summary>
      /// The signed times use plain varints, so a negative value takes ten bytes.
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
      
      /// <summary>
      /// Troops follows the same pattern as BattleQueue: it is created once, filled in place, and
      /// each TroopParam is written as a separate field-6 record with tag 0x32.
      /// </summary>
      private readonly global::System.Collections.Generic.List<packet.SCActionTimerInfo.TroopParam> _Troops = new global::System.Collections.Generic.List<packet.SCActionTimerInfo.TroopParam>();
      [global::ProtoBuf.ProtoMember(6, Name=@"Troops", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<packet.SCActionTimerInfo.TroopParam> Troops {
        get { return _Troops; }
      }
      
      private ulong _Load;
      /// <summary>
      /// Load, Res and ResID are ulong varints, and the largest values take up to ten bytes each.
      /// </summary>
      [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"Load", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public ulong Load {
        get { return _Load; }
        set { _Load = value; }
      }
      private ulong _Res;
      [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"Res", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public ulong Res {
        get { return _Res; }
        set { _Res = value; }
      }
      private ulong _ResID;
      [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"ResID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public ulong ResID {
        get { return _ResID; }
        set { _ResID = value; }
      }
      /// <summary>
      /// X, Y and ActType share one rule: with IsRequired false and DefaultValue 0, protobuf-net
      /// omits them at 0 and a reader leaves them at 0 when absent, so 0 and missing look the same,
      /// while X = 5 encodes as 0x50 0x05.
      /// </summary>
      private uint _X = default(uint);
      [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"X", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(uint))]
      public uint X {
        get { return _X; }
        set { _X = value; }
      }
      private uint _Y = default(uint);
      [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"Y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(uint))]
      public uint Y {
        get { return _Y; }
        set { _Y = value; }
      }
      private uint _ActType = default(uint);
      [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"ActType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(uint))]
      public uint ActType {
        get { return _ActType; }
        set { _ActType = value; }
      }
      private pb::IExtension extensionObject;
      pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
        { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// TroopState numbers six states from Go (0) to LegionDefense (5), and since the numbers rather
    /// than the names travel on the wire, renumbering changes the meaning of values already
    /// encoded.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"TroopState")]
    public enum TroopState {
      
      [global::ProtoBuf.ProtoEnum(Name=@"Go", Value=0)]
      Go = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"Back", Value=1)]
      Back = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"Gather", Value=2)]
      Gather = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DefendWait", Value=3)]
      DefendWait = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"Defend", Value=4)]
      Defend = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"LegionDefense", Value=5)]
      LegionDefense = 5
    }
  
    /// <summary>
    /// This is the outer message's own extension slot, separate from those of the nested classes.
    /// </summary>
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

#pragma warning restore 1591, 0612, 3021
#endregion
