/*
 * Declares message contracts for the protobuf-net serializer, covering a purchase count, a ranking
 * list, exercise reports and chat, small activities, notices with attached rewards, and quest
 * progress. Each class only holds data, and the serializer reads and writes it through the
 * ProtoContract and ProtoMember attributes, where the tag numbers define the wire format that a
 * peer must share. Several classes nest or list others: PBNotice, PBNoticeInfo and PBQuestInfo are
 * reused inside the list and wrapper messages further down. Every class implements IExtensible, so
 * fields it does not declare can be kept when a message is read.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace packet {
         /// <summary>
         /// Has no declared fields, so a new instance serializes to zero bytes and only the message
         /// type tells the receiver what is meant. Any unknown fields read into it are kept in the
         /// extension object below.
         /// </summary>
         [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSMEBuyCnt")]
  public class CSMEBuyCnt : IExtensible
  {
    /// <summary>
    /// Stays null until protobuf-net needs it. During deserialization, fields whose tag this class
    /// does not declare are stored here instead of being dropped, and they are written again when
    /// the instance is serialized. The same pattern repeats in every class that follows.
    /// </summary>
    private  IExtension extensionObject;
    /// <summary>
    /// Explicit interface method called by protobuf-net. Extensible.GetExtensionObject creates the
    /// backing object only when createIfMissing is true, so reading an instance with no unknown
    /// fields allocates nothing.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
    }

namespace packet {
        /// <summary>
        /// Pairs a result code with a remaining count. SurplusCnt is sent even when Code is not
        /// Success, because both members are marked required.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCMEBuyCntBack")]
  public class SCMEBuyCntBack : IExtensible
  {
    private SCMEBuyCntBack.ErrorCode _Code;
    private uint _SurplusCnt;
    /// <summary>
    /// Because IsRequired is true, a Code of 0 (Success) is still written as key byte 0x08 followed
    /// by 0x00 rather than being skipped. Enum values travel as varints of their numeric value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public SCMEBuyCntBack.ErrorCode Code
    {
      get { return _Code; }
      set { _Code = value; }
    }
    /// <summary>
    /// Plain varint with tag 2, so the key byte is (2 &lt;&lt; 3) | 0 = 0x10. For example, a value
    /// of 300 is written as 0x10 0xAC 0x02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"SurplusCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint SurplusCnt
    {
      get { return _SurplusCnt; }
      set { _SurplusCnt = value; }
    }
    private  IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// The numeric values set in ProtoEnum are what goes on the wire. Renumbering or reordering
        /// members would make a peer read a different code, so new codes need new numbers.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"ErrorCode")]
    public enum ErrorCode
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"Success", Value=0)]
      Success = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"GoldErr", Value=1)]
      GoldErr = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DataErr", Value=2)]
      DataErr = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BuyCntMax", Value=3)]
      BuyCntMax = 3
    }
  
  }

}

namespace packet {
         /// <summary>
         /// Another field-less message whose meaning lies only in its type. It pairs by name with
         /// SCGetMERankListBack below.
         /// </summary>
         [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGetMERankList")]
  public class CSGetMERankList : IExtensible
  {
    private  IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace packet {
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGetMERankListBack")]
  public class SCGetMERankListBack : IExtensible
  {
    private  IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    /// <summary>
    /// The list is readonly and has no setter, so protobuf-net adds decoded entries to this
    /// instance instead of replacing it. List is never null, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<SCGetMERankListBack.Param> _List = new global::System.Collections.Generic.List<SCGetMERankListBack.Param>();
    /// <summary>
    /// Repeated nested message, so each Param is written as its own length-delimited entry with key
    /// byte 0x0A. The order of entries on the wire is the order in the list.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"List", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SCGetMERankListBack.Param> List
    {
      get { return _List; }
    }

    /// <summary>
    /// One row of the ranking list. All four fields are required, so each row carries Rank, Name,
    /// Level and Fight even when they are zero.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Param")]
    public class Param : IExtensible
    {
      private uint _Rank;
      /// <summary>
      /// Kept as raw bytes with no text decoding here. Turning it into a string is left to whoever
      /// reads the row.
      /// </summary>
      private byte[] _Name;
      private uint _Level;
      private ulong _Fight;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint Rank
      {
        get { return _Rank; }
        set { _Rank = value; }
      }
      /// <summary>
      /// Bytes field with tag 2 and wire type 2, giving key byte 0x12, then a varint length, then
      /// the bytes. A null Name is not given a default in this class.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public byte[] Name
      {
        get { return _Name; }
        set { _Name = value; }
      }
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint Level
      {
        get { return _Level; }
        set { _Level = value; }
      }
      /// <summary>
      /// A 64-bit unsigned varint takes one byte per 7 bits of value, so large values can need up
      /// to 10 bytes. For example, 1000 is written as 0xE8 0x07.
      /// </summary>
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public ulong Fight
      {
        get { return _Fight; }
        set { _Fight = value; }
      }
      private  IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
  }

}

namespace packet {
        /// <summary>
        /// Carries one signed 64-bit value. No unit or time base is set in this class, so both
        /// sides must agree on how to read it.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCSyncExerciseRewardTime")]
  public class SCSyncExerciseRewardTime : IExtensible
  {
    private long _RewardTime;
    /// <summary>
    /// TwosComplement on a long uses a plain varint, not zigzag. Any negative value therefore
    /// always takes 10 bytes, while small positive values stay short, for example 1 becomes 0x08
    /// 0x01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"RewardTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long RewardTime
    {
      get { return _RewardTime; }
      set { _RewardTime = value; }
    }
    private  IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

namespace packet {
         /// <summary>
         /// Names the entry to delete only by its uint Index. That value must match whatever
         /// indexing the peer uses for its stored entries.
         /// </summary>
         [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSDelExerciseReport")]
  public class CSDelExerciseReport : IExtensible
  {
    private uint _Index;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Index
    {
      get { return _Index; }
      set { _Index = value; }
    }
    private  IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace packet {
        /// <summary>
        /// Sends an Index together with a target channel from the nested Channel enum. Both members
        /// are required, so both are always written.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSExerciseFightChat")]
  public class CSExerciseFightChat : IExtensible
  {
    /// <summary>
    /// Starts as 0, which is not one of the named Channel members (World is 1 and Army is 2), so
    /// callers set ToChannel before sending.
    /// </summary>
    private CSExerciseFightChat.Channel _ToChannel;
    private uint _Index;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ToChannel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public CSExerciseFightChat.Channel ToChannel
    {
      get { return _ToChannel; }
      set { _ToChannel = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Index
    {
      get { return _Index; }
      set { _Index = value; }
    }
    private  IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// Numbering starts at 1 with no zero member. Values stay fixed on the wire in the same way
        /// as the ErrorCode enums.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"Channel")]
    public enum Channel
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"World", Value=1)]
      World = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"Army", Value=2)]
      Army = 2
    }
  
  }

}

namespace packet {
        /// <summary>
        /// Carries only a name as raw bytes under tag 1, with key byte 0x0A. How the bytes are
        /// decoded into text is not set here.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCBroChampion")]
  public class SCBroChampion : IExtensible
  {
    private byte[] _Name;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    private  IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace packet {
        /// <summary>
        /// CompleteRate and FinishRate are always sent, but FRAmount is optional. Older peers that
        /// do not know tag 3 can still read the first two fields.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCRoleMiniActInfo")]
  public class SCRoleMiniActInfo : IExtensible
  {
    private ulong _CompleteRate;
    private ulong _FinishRate;
    /// <summary>
    /// The field is initialised to the same value as the DefaultValue attribute below. This keeps a
    /// new instance and a decoded message that lacks tag 3 in agreement, since both end up with 0.
    /// </summary>
    private uint _FRAmount = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"CompleteRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong CompleteRate
    {
      get { return _CompleteRate; }
      set { _CompleteRate = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"FinishRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong FinishRate
    {
      get { return _FinishRate; }
      set { _FinishRate = value; }
    }
    /// <summary>
    /// With IsRequired false and DefaultValue 0, protobuf-net leaves the field out when it is 0.
    /// For example, FRAmount = 0 adds nothing, while FRAmount = 5 adds 0x18 0x05.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"FRAmount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint FRAmount
    {
      get { return _FRAmount; }
      set { _FRAmount = value; }
    }
    private  IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

namespace packet {
        /// <summary>
        /// Sends an activity index, and optionally FRAmount, under the same default rule as
        /// SCRoleMiniActInfo. Here FRAmount uses tag 2 instead of 3.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCMiniActComplete")]
  public class SCMiniActComplete : IExtensible
  {
    private uint _ActIdx;
    private uint _FRAmount = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ActIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint ActIdx
    {
      get { return _ActIdx; }
      set { _ActIdx = value; }
    }
    /// <summary>
    /// Omitted on the wire when 0. A reader that finds no tag 2 keeps the initial value of 0, so 0
    /// and absent cannot be told apart.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"FRAmount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint FRAmount
    {
      get { return _FRAmount; }
      set { _FRAmount = value; }
    }
    private  IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}

namespace packet {
         /// <summary>
         /// Requests a reward for one activity index. Tag 1 is not declared in this class, so any
         /// field 1 that arrives goes into the extension object.
         /// </summary>
         [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGetMiniActReward")]
  public class CSGetMiniActReward : IExtensible
  {
    private uint _ActIdx;
    /// <summary>
    /// Uses tag 2, key byte 0x10, so a peer must encode ActIdx as field 2. ActIdx = 4 is therefore
    /// sent as 0x10 0x04.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ActIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint ActIdx
    {
      get { return _ActIdx; }
      set { _ActIdx = value; }
    }
    private  IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace packet {
         /// <summary>
         /// Result of CSGetMiniActReward. It holds only a code and does not echo the activity
         /// index.
         /// </summary>
         [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGetMiniActRewardBack")]
  public class SCGetMiniActRewardBack : IExtensible
  {
    private SCGetMiniActRewardBack.ErrorCode _Code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public SCGetMiniActRewardBack.ErrorCode Code
    {
      get { return _Code; }
      set { _Code = value; }
    }
    private  IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// Success is 0 and the failure reasons are 1 to 3. As elsewhere, the numbers and not the
        /// names are what the peer receives.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"ErrorCode")]
    public enum ErrorCode
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"Success", Value=0)]
      Success = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"Finished", Value=1)]
      Finished = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"NotComplete", Value=2)]
      NotComplete = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DataErr", Value=3)]
      DataErr = 3
    }
  
  }

}

namespace packet {
           /// <summary>
           /// Lists the activity indices to reset. An empty list serializes to zero bytes, the same
           /// as an empty message.
           /// </summary>
           [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCMiniActReset")]
  public class SCMiniActReset : IExtensible
  {
    private  IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    /// <summary>
    /// Read-only and created once with the instance, so deserialization adds to it, and reusing an
    /// instance to decode again would keep older entries.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _ActIdx = new global::System.Collections.Generic.List<uint>();
    /// <summary>
    /// Not packed, so each value gets its own key. For example, [3, 7] is written as 0x08 0x03 0x08
    /// 0x07.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"ActIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> ActIdx
    {
      get { return _ActIdx; }
    }

  }
}

namespace packet {
        /// <summary>
        /// Has no declared fields, so only its message type is sent.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCReinforcementsPacket")]
  public class SCReinforcementsPacket : IExtensible
  {
    private  IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace packet {
        /// <summary>
        /// Summary row of a notice, used both in the SCRoleNotice list and on its own in
        /// SCNewNontice. All four fields are required.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBNotice")]
  public class PBNotice : IExtensible
  {
    private ulong _Idx;
    private byte[] _Title;
    /// <summary>
    /// Time is sent as raw bytes, not as a number, so any parsing or comparison depends on the text
    /// format the peer writes.
    /// </summary>
    private byte[] _Time;
    private bool _Readed;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Idx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong Idx
    {
      get { return _Idx; }
      set { _Idx = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] Title
    {
      get { return _Title; }
      set { _Title = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Time", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] Time
    {
      get { return _Time; }
      set { _Time = value; }
    }
    /// <summary>
    /// A bool is written as varint 0 or 1, and because it is required a false value is still sent
    /// as 0x20 0x00.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Readed", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool Readed
    {
      get { return _Readed; }
      set { _Readed = value; }
    }
    private  IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace packet {
        /// <summary>
        /// Carries a full set of notice summaries, each encoded as a PBNotice under tag 1.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCRoleNotice")]
  public class SCRoleNotice : IExtensible
  {
    private  IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    /// <summary>
    /// Readonly and never null. Decoding adds PBNotice entries in wire order, and an empty list
    /// writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<packet.PBNotice> _Notices = new global::System.Collections.Generic.List<packet.PBNotice>();
    [global::ProtoBuf.ProtoMember(1, Name=@"Notices", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<packet.PBNotice> Notices
    {
      get { return _Notices; }
    }

  }
}

namespace packet {
        /// <summary>
        /// Wraps a single PBNotice as a required nested message under tag 1, key byte 0x0A.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCNewNontice")]
  public class SCNewNontice : IExtensible
  {
    /// <summary>
    /// Starts as null, so Notice must be given a PBNotice before the message is serialized.
    /// </summary>
    private packet.PBNotice _Notice = default(packet.PBNotice);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public packet.PBNotice Notice
    {
      get { return _Notice; }
      set { _Notice = value; }
    }
    private  IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace packet {
        /// <summary>
        /// Identifies a notice only by Idx, using the same ulong type and tag as PBNotice.Idx, so a
        /// value read from a PBNotice can be passed here unchanged.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCDelNotice")]
  public class SCDelNotice : IExtensible
  {
    private ulong _Idx;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Idx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong Idx
    {
      get { return _Idx; }
      set { _Idx = value; }
    }
    private  IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace packet {
         /// <summary>
         /// Asks for the details of one notice, keyed by the same ulong Idx that PBNotice carries.
         /// The reply type in this file is SCGetNoticeInfoBack.
         /// </summary>
         [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGetNoticeInfo")]
  public class CSGetNoticeInfo : IExtensible
  {
    private ulong _Idx;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Idx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong Idx
    {
      get { return _Idx; }
      set { _Idx = value; }
    }
    private  IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace packet {
        /// <summary>
        /// An ID and count pair, reused by PBNoticeInfo for both its Items and Tanks lists.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBNoticeItemParam")]
  public class PBNoticeItemParam : IExtensible
  {
    private uint _ID;
    private uint _Cnt;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Cnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Cnt
    {
      get { return _Cnt; }
      set { _Cnt = value; }
    }
    private  IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace packet {
        /// <summary>
        /// Detail form of a notice: the content, whether it has been rewarded, a Gold amount, and
        /// two lists of attached ID and count pairs. Fields 1 to 4 are required, while the lists
        /// may be empty.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBNoticeInfo")]
  public class PBNoticeInfo : IExtensible
  {
    private ulong _Idx;
    /// <summary>
    /// Starts as null even though Content is required, so it has to be set before serializing.
    /// </summary>
    private byte[] _Content = default(byte[]);
    private bool _Rewarded;
    private uint _Gold;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Idx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong Idx
    {
      get { return _Idx; }
      set { _Idx = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] Content
    {
      get { return _Content; }
      set { _Content = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Rewarded", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool Rewarded
    {
      get { return _Rewarded; }
      set { _Rewarded = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Gold
    {
      get { return _Gold; }
      set { _Gold = value; }
    }
    /// <summary>
    /// Items and Tanks share the element type PBNoticeItemParam and differ only by tag, 5 and 6.
    /// Putting an entry in the wrong list changes its tag and so how the peer reads it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<packet.PBNoticeItemParam> _Items = new global::System.Collections.Generic.List<packet.PBNoticeItemParam>();
    [global::ProtoBuf.ProtoMember(5, Name=@"Items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<packet.PBNoticeItemParam> Items
    {
      get { return _Items; }
    }

    private readonly global::System.Collections.Generic.List<packet.PBNoticeItemParam> _Tanks = new global::System.Collections.Generic.List<packet.PBNoticeItemParam>();
    [global::ProtoBuf.ProtoMember(6, Name=@"Tanks", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<packet.PBNoticeItemParam> Tanks
    {
      get { return _Tanks; }
    }

    private  IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace packet {
        /// <summary>
        /// Returns a code together with the notice detail. Both are marked required, so Info is
        /// expected even when Code is DataErr.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGetNoticeInfoBack")]
  public class SCGetNoticeInfoBack : IExtensible
  {
    private SCGetNoticeInfoBack.ErrorCode _Code;
    /// <summary>
    /// Null until assigned. It is a nested message with tag 2, written length-prefixed under key
    /// byte 0x12.
    /// </summary>
    private packet.PBNoticeInfo _Info = default(packet.PBNoticeInfo);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public SCGetNoticeInfoBack.ErrorCode Code
    {
      get { return _Code; }
      set { _Code = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public packet.PBNoticeInfo Info
    {
      get { return _Info; }
      set { _Info = value; }
    }
    private  IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        [global::ProtoBuf.ProtoContract(Name=@"ErrorCode")]
    public enum ErrorCode
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"Success", Value=0)]
      Success = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DataErr", Value=1)]
      DataErr = 1
    }
  }
}

namespace packet {
        /// <summary>
        /// Asks for the reward of one notice by Idx. SCGetNoticeRewardBack echoes that Idx next to
        /// its result code.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGetNoticeReward")]
  public class CSGetNoticeReward : IExtensible
  {
    private ulong _Idx;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Idx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong Idx
    {
      get { return _Idx; }
      set { _Idx = value; }
    }
    private  IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace packet {
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGetNoticeRewardBack")]
  public class SCGetNoticeRewardBack : IExtensible
  {
    private SCGetNoticeRewardBack.ErrorCode _Code;
    /// <summary>
    /// Echoes the notice index, so a reader can match a reply to its request even when several
    /// rewards are asked for.
    /// </summary>
    private ulong _Idx;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public SCGetNoticeRewardBack.ErrorCode Code
    {
      get { return _Code; }
      set { _Code = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Idx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong Idx
    {
      get { return _Idx; }
      set { _Idx = value; }
    }
    private  IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        [global::ProtoBuf.ProtoContract(Name=@"ErrorCode")]
    public enum ErrorCode
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"Success", Value=0)]
      Success = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DataErr", Value=1)]
      DataErr = 1
    }
  }
}

namespace packet {
        /// <summary>
        /// One quest entry with an ID, a State and a list of progress values. It is reused by
        /// SCQuestsInfo, SCAcceptQuests and SCQuestRateChange.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBQuestInfo")]
  public class PBQuestInfo : IExtensible
  {
    private uint _ID;
    private packet.PBQuestState _State;
    /// <summary>
    /// Holds one or more progress numbers with no fixed count. Each value is sent unpacked under
    /// tag 3, so [2, 5] becomes 0x18 0x02 0x18 0x05.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _Rate = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    /// <summary>
    /// State is a packet.PBQuestState written as a varint with tag 2. Its members are defined
    /// outside this class.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"State", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public packet.PBQuestState State
    {
      get { return _State; }
      set { _State = value; }
    }
    [global::ProtoBuf.ProtoMember(3, Name=@"Rate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> Rate
    {
      get { return _Rate; }
    }
  
    private  IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace packet {
           /// <summary>
           /// Splits quests into two lists with the same element type, Quests under tag 1 and
           /// Dailys under tag 2. Only the tag tells a reader which list an entry belongs to.
           /// </summary>
           [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCQuestsInfo")]
  public class SCQuestsInfo : IExtensible
  {
    private  IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private readonly global::System.Collections.Generic.List<packet.PBQuestInfo> _Quests = new global::System.Collections.Generic.List<packet.PBQuestInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"Quests", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<packet.PBQuestInfo> Quests
    {
      get { return _Quests; }
    }

    /// <summary>
    /// Read-only like Quests. Decoding adds to it, and a message with no daily entries leaves it
    /// empty, not null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<packet.PBQuestInfo> _Dailys = new global::System.Collections.Generic.List<packet.PBQuestInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"Dailys", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<packet.PBQuestInfo> Dailys
    {
      get { return _Dailys; }
    }

  }
}
namespace packet {
        /// <summary>
        /// Same shape as the Quests part of SCQuestsInfo: a list of PBQuestInfo under tag 1. Only
        /// the message type sets it apart from SCQuestRateChange.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCAcceptQuests")]
  public class SCAcceptQuests : IExtensible
  {
    private  IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private readonly global::System.Collections.Generic.List<packet.PBQuestInfo> _Quests = new global::System.Collections.Generic.List<packet.PBQuestInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"Quests", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<packet.PBQuestInfo> Quests
    {
      get { return _Quests; }
    }

  }
}
namespace packet {
        /// <summary>
        /// Lists PBQuestInfo entries under tag 1, exactly like SCAcceptQuests. The receiver can
        /// tell them apart only by message type, not by content.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCQuestRateChange")]
  public class SCQuestRateChange : IExtensible
  {
    private  IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private readonly global::System.Collections.Generic.List<packet.PBQuestInfo> _Quests = new global::System.Collections.Generic.List<packet.PBQuestInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"Quests", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<packet.PBQuestInfo> Quests
    {
      get { return _Quests; }
    }

  }
  
}
