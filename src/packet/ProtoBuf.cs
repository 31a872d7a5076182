#pragma warning disable 1591, 0612
#region Designer generated code

namespace packet {
  
  #region Messages
  /// <summary>
  /// The tag numbers, not the property order or names, are what peers agree on, so changing or
  /// reusing a number breaks decoding on the other side. Tags 1 to 5 are required and are always
  /// written, even when they hold zero or false. Tags 6 to 9 are optional and default to zero.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"SCAtkLegionCpyResult")]
  [global::System.Serializable]
  public class SCAtkLegionCpyResult : global::ProtoBuf.IExtensible {
    public SCAtkLegionCpyResult() {}
    /// <summary>
    /// TwosComplement on a uint gives a plain varint, so the size grows with the value. For
    /// example, 100 fits in one byte after the tag, while 300 needs two bytes.
    /// </summary>
    private uint _LegionExp;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"LegionExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint LegionExp {
      get { return _LegionExp; }
      set { _LegionExp = value; }
    }
    private uint _Exp;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Exp {
      get { return _Exp; }
      set { _Exp = value; }
    }
    private uint _Prestige;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Prestige", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Prestige {
      get { return _Prestige; }
      set { _Prestige = value; }
    }
    /// <summary>
    /// Report is written as a length-prefixed nested message. The field stays null until a setter
    /// or the decoder fills it, so readers of a half-built instance should check it before use.
    /// </summary>
    private SCBattleReport _Report;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Report", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SCBattleReport Report {
      get { return _Report; }
      set { _Report = value; }
    }
    private bool _IsWin;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"IsWin", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool IsWin {
      get { return _IsWin; }
      set { _IsWin = value; }
    }
    private uint _RoleTroopCnt;
    /// <summary>
    /// With IsRequired false and a default of zero, protobuf-net omits the field whenever it equals
    /// zero. A receiver that reads zero cannot tell an unsent count from a real count of zero. The
    /// same rule holds for tags 7, 8 and 9 below.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"RoleTroopCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint RoleTroopCnt {
      get { return _RoleTroopCnt; }
      set { _RoleTroopCnt = value; }
    }
    private uint _RoleDestroyTroopCnt;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"RoleDestroyTroopCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint RoleDestroyTroopCnt {
      get { return _RoleDestroyTroopCnt; }
      set { _RoleDestroyTroopCnt = value; }
    }
    private uint _NpcTroopCnt;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"NpcTroopCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint NpcTroopCnt {
      get { return _NpcTroopCnt; }
      set { _NpcTroopCnt = value; }
    }
    private uint _NpcDestroyTroopCnt;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"NpcDestroyTroopCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint NpcDestroyTroopCnt {
      get { return _NpcDestroyTroopCnt; }
      set { _NpcDestroyTroopCnt = value; }
    }
    /// <summary>
    /// The extension object is created lazily by Extensible.GetExtensionObject, and only when
    /// createIfMissing is true. It stores fields whose tags this class does not declare, so they
    /// are kept when a message is decoded and encoded again. Because the interface is implemented
    /// explicitly, it can be reached only through an IExtensible reference.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Pairs a raw byte key with a repeated list of troop entries. Key goes on the wire as
  /// length-prefixed bytes, and this class does not interpret or check its content.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"SCBeDefenseTroopUpdate")]
  [global::System.Serializable]
  public class SCBeDefenseTroopUpdate : global::ProtoBuf.IExtensible {
    public SCBeDefenseTroopUpdate() {}
    private byte[] _Key;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] Key {
      get { return _Key; }
      set { _Key = value; }
    }
    /// <summary>
    /// The list is readonly and created with the object, so Troops is never null. Decoding appends
    /// each repeated element to it. There is no setter, so callers change the contents with Clear
    /// and Add. An empty list writes nothing, so an update with zero troops and one that omits the
    /// field look the same on the wire.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PBTroopInfo> _Troops = new global::System.Collections.Generic.List<PBTroopInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"Troops", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PBTroopInfo> Troops {
      get { return _Troops; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds a reward bundle: an Effective flag, the scalar amounts Gold, Exp and Prestige, and two
  /// lists of identifier and count pairs. Item and Tank share the Param type and differ only by
  /// tags 5 and 6. Moving an entry from one list to the other changes its meaning while its bytes
  /// stay the same.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"PBMailItem")]
  [global::System.Serializable]
  public class PBMailItem : global::ProtoBuf.IExtensible {
    public PBMailItem() {}
    private bool _Effective;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Effective", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool Effective {
      get { return _Effective; }
      set { _Effective = value; }
    }
    /// <summary>
    /// Gold is a ulong encoded as a varint. Values below 128 take one byte, and values of 2^63 or
    /// more take the full ten bytes.
    /// </summary>
    private ulong _Gold;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong Gold {
      get { return _Gold; }
      set { _Gold = value; }
    }
    private uint _Exp;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Exp {
      get { return _Exp; }
      set { _Exp = value; }
    }
    private uint _Prestige;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Prestige", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Prestige {
      get { return _Prestige; }
      set { _Prestige = value; }
    }
    /// <summary>
    /// Like every repeated field here, Item starts as an empty list and never becomes null. An
    /// empty list sends nothing, and decoding adds entries in the order they arrive on the wire.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PBMailItem.Param> _Item = new global::System.Collections.Generic.List<PBMailItem.Param>();
    [global::ProtoBuf.ProtoMember(5, Name=@"Item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PBMailItem.Param> Item {
      get { return _Item; }
    }
    
    private readonly global::System.Collections.Generic.List<PBMailItem.Param> _Tank = new global::System.Collections.Generic.List<PBMailItem.Param>();
    [global::ProtoBuf.ProtoMember(6, Name=@"Tank", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PBMailItem.Param> Tank {
      get { return _Tank; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  
    /// <summary>
    /// An identifier and count pair used by both reward lists of PBMailItem. Both fields are
    /// required, so an entry with Count zero is still written in full: tag byte 0x08 with the ID,
    /// then tag byte 0x10 with 0x00.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Param")]
    [global::System.Serializable]
    public class Param : global::ProtoBuf.IExtensible {
      public Param() {}
      private uint _ID;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint ID {
        get { return _ID; }
        set { _ID = value; }
      }
      private uint _Count;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint Count {
        get { return _Count; }
        set { _Count = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
  }
  
  /// <summary>
  /// Describes one mail entry. From, Title and Content are raw bytes whose text encoding is not
  /// fixed in this class. Time is a string, which protobuf carries as UTF-8. Index, ID and Readed
  /// are scalar fields. Attached rewards are optional.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"SCMailAccept")]
  [global::System.Serializable]
  public class SCMailAccept : global::ProtoBuf.IExtensible {
    public SCMailAccept() {}
    private uint _Index;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Index {
      get { return _Index; }
      set { _Index = value; }
    }
    /// <summary>
    /// ID is a 64-bit varint, while Index is a separate 32-bit field. The two are independent
    /// values and neither is derived from the other here.
    /// </summary>
    private ulong _ID;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong ID {
      get { return _ID; }
      set { _ID = value; }
    }
    private byte[] _From;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"From", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] From {
      get { return _From; }
      set { _From = value; }
    }
    private byte[] _Title;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] Title {
      get { return _Title; }
      set { _Title = value; }
    }
    private byte[] _Content;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] Content {
      get { return _Content; }
      set { _Content = value; }
    }
    /// <summary>
    /// Time is carried as text and not as a number, so its format is set only by whatever writes
    /// it. This class does not parse or check it.
    /// </summary>
    private string _Time;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Time", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Time {
      get { return _Time; }
      set { _Time = value; }
    }
    private bool _Readed;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"Readed", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool Readed {
      get { return _Readed; }
      set { _Readed = value; }
    }
    /// <summary>
    /// Items defaults to null and is optional. When it is null nothing is written for tag 8, and a
    /// decoded mail without tag 8 leaves it null. Handlers must null-check it before they touch
    /// Item, Tank or the scalar rewards.
    /// </summary>
    private PBMailItem _Items = null;
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"Items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public PBMailItem Items {
      get { return _Items; }
      set { _Items = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries a single required Index. Because the field is required, an Index of zero is still sent
  /// explicitly as the two bytes 0x08 0x00, not as an empty body.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"CSMailGetItem")]
  [global::System.Serializable]
  public class CSMailGetItem : global::ProtoBuf.IExtensible {
    public CSMailGetItem() {}
    private uint _Index;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Index {
      get { return _Index; }
      set { _Index = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A reply made of a result code and an Index. Here Index uses tag 2, unlike tag 1 in
  /// CSMailGetItem, so the two classes are not wire-compatible even though they share a field name.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"SCMailGetItemBack")]
  [global::System.Serializable]
  public class SCMailGetItemBack : global::ProtoBuf.IExtensible {
    public SCMailGetItemBack() {}
    
    /// <summary>
    /// The enum travels as a varint of its numeric value. Because the field is required, Success is
    /// sent explicitly as 0, Invalid as 1 and DataErr as 2.
    /// </summary>
    private SCMailGetItemBack.ErrorCode _Code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public SCMailGetItemBack.ErrorCode Code {
      get { return _Code; }
      set { _Code = value; }
    }
    private uint _Index;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Index {
      get { return _Index; }
      set { _Index = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    /// <summary>
    /// The Value numbers are what go on the wire. Renaming a member leaves the binary format
    /// unchanged, but changing a Value breaks existing peers. This ErrorCode is its own type: the
    /// one inside SCGetMEReportInfoBack gives DataErr the value 1 instead of 2, so codes cannot be
    /// cast from one type to the other.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ErrorCode")]
    public enum ErrorCode {
            
      [global::ProtoBuf.ProtoEnum(Name=@"Success", Value=0)]
      Success = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"Invalid", Value=1)]
      Invalid = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DataErr", Value=2)]
      DataErr = 2
    }
    
  }
  
  /// <summary>
  /// Declares no fields, so an instance encodes to an empty body unless extension fields were
  /// captured while decoding.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"SCSilence")]
  [global::System.Serializable]
  public class SCSilence : global::ProtoBuf.IExtensible {
    public SCSilence() {}
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Combines a result code, three nested detail blocks and an Index, all required. Base, Part and
  /// Loss stay null until they are set or decoded, so a reply built by hand needs all three
  /// assigned before the object is complete.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"SCGetMEReportInfoBack")]
  [global::System.Serializable]
  public class SCGetMEReportInfoBack : global::ProtoBuf.IExtensible {
    public SCGetMEReportInfoBack() {}
    
    private SCGetMEReportInfoBack.ErrorCode _Code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public SCGetMEReportInfoBack.ErrorCode Code {
      get { return _Code; }
      set { _Code = value; }
    }
    private SCGetMEReportInfoBack.BattleBaseInfo _Base;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Base", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SCGetMEReportInfoBack.BattleBaseInfo Base {
      get { return _Base; }
      set { _Base = value; }
    }
    /// <summary>
    /// Part holds two Info blocks, one for each side, which PartsInfo stores under Atk and Def.
    /// </summary>
    private SCGetMEReportInfoBack.PartsInfo _Part;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Part", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SCGetMEReportInfoBack.PartsInfo Part {
      get { return _Part; }
      set { _Part = value; }
    }
    private SCGetMEReportInfoBack.TroopsLossInfo _Loss;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Loss", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SCGetMEReportInfoBack.TroopsLossInfo Loss {
      get { return _Loss; }
      set { _Loss = value; }
    }
    private uint _Index;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Index {
      get { return _Index; }
      set { _Index = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    /// <summary>
    /// Has only two values, Success as 0 and DataErr as 1, so the mapping 2 to DataErr used by
    /// SCMailGetItemBack does not apply here.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ErrorCode")]
    public enum ErrorCode {
            
      [global::ProtoBuf.ProtoEnum(Name=@"Success", Value=0)]
      Success = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DataErr", Value=1)]
      DataErr = 1
    }
    
    /// <summary>
    /// Within this file it is used only by BattleBaseInfo.Type. Attack travels as 0 and Defense as
    /// 1.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ExerciseType")]
    public enum ExerciseType {
            
      [global::ProtoBuf.ProtoEnum(Name=@"Attack", Value=0)]
      Attack = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"Defense", Value=1)]
      Defense = 1
    }
    
    [global::ProtoBuf.ProtoContract(Name=@"BattleBaseInfo")]
    [global::System.Serializable]
    public class BattleBaseInfo : global::ProtoBuf.IExtensible {
      public BattleBaseInfo() {}
      /// <summary>
      /// Type is required, so Attack (0) is always written explicitly and is never left out as a
      /// default.
      /// </summary>
      private SCGetMEReportInfoBack.ExerciseType _Type;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public SCGetMEReportInfoBack.ExerciseType Type {
        get { return _Type; }
        set { _Type = value; }
      }
      /// <summary>
      /// RankChange is a signed int with TwosComplement and not ZigZag encoding. A value of +5
      /// takes one byte, but any negative value such as -1 is sign-extended to 64 bits and takes
      /// ten bytes. This class does not define what the sign means.
      /// </summary>
      private int _RankChange;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"RankChange", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int RankChange {
        get { return _RankChange; }
        set { _RankChange = value; }
      }
      /// <summary>
      /// Opponent is raw bytes, like the name fields in TroopsLossInfo, while Date beside it is a
      /// UTF-8 string. Each one needs its own conversion on the reading side.
      /// </summary>
      private byte[] _Opponent;
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Opponent", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public byte[] Opponent {
        get { return _Opponent; }
        set { _Opponent = value; }
      }
      private string _Date;
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Date", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string Date {
        get { return _Date; }
        set { _Date = value; }
      }
      private bool _Victory;
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Victory", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool Victory {
        get { return _Victory; }
        set { _Victory = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Atk and Def share the Info type, so the same four counters describe both sides. Tag 1 holds
    /// the attacker block and tag 2 the defender block.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PartsInfo")]
    [global::System.Serializable]
    public class PartsInfo : global::ProtoBuf.IExtensible {
      public PartsInfo() {}
      private SCGetMEReportInfoBack.PartsInfo.Info _Atk;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Atk", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public SCGetMEReportInfoBack.PartsInfo.Info Atk {
        get { return _Atk; }
        set { _Atk = value; }
      }
      private SCGetMEReportInfoBack.PartsInfo.Info _Def;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Def", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public SCGetMEReportInfoBack.PartsInfo.Info Def {
        get { return _Def; }
        set { _Def = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
      /// <summary>
      /// Holds three counts, Class1Count to Class3Count, and a Strengh value (the name is spelled
      /// that way), all required unsigned varints. A side with no units of a class still sends that
      /// count as 0.
      /// </summary>
      [global::ProtoBuf.ProtoContract(Name=@"Info")]
      [global::System.Serializable]
      public class Info : global::ProtoBuf.IExtensible {
        public Info() {}
        private uint _Class1Count;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Class1Count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Class1Count {
          get { return _Class1Count; }
          set { _Class1Count = value; }
        }
        private uint _Class2Count;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Class2Count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Class2Count {
          get { return _Class2Count; }
          set { _Class2Count = value; }
        }
        private uint _Class3Count;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Class3Count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Class3Count {
          get { return _Class3Count; }
          set { _Class3Count = value; }
        }
        private uint _Strengh;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Strengh", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Strengh {
          get { return _Strengh; }
          set { _Strengh = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
      }
    }
    
    /// <summary>
    /// The two repeated lists use tags 1 and 2, and the required names use tags 3 and 4. AtkLoss
    /// and DefLoss are never null. AtkerName and DefenserName are raw bytes that stay null until
    /// they are set, so a reader should check them before decoding text.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"TroopsLossInfo")]
    [global::System.Serializable]
    public class TroopsLossInfo : global::ProtoBuf.IExtensible {
      public TroopsLossInfo() {}
      
      private readonly global::System.Collections.Generic.List<PBTroopInfo> _AtkLoss = new global::System.Collections.Generic.List<PBTroopInfo>();
      [global::ProtoBuf.ProtoMember(1, Name=@"AtkLoss", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<PBTroopInfo> AtkLoss {
        get { return _AtkLoss; }
      }
      
      private readonly global::System.Collections.Generic.List<PBTroopInfo> _DefLoss = new global::System.Collections.Generic.List<PBTroopInfo>();
      [global::ProtoBuf.ProtoMember(2, Name=@"DefLoss", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<PBTroopInfo> DefLoss {
        get { return _DefLoss; }
      }
      
      private byte[] _AtkerName;
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"AtkerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public byte[] AtkerName {
        get { return _AtkerName; }
        set { _AtkerName = value; }
      }
      private byte[] _DefenserName;
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"DefenserName", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public byte[] DefenserName {
        get { return _DefenserName; }
        set { _DefenserName = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
  }
  
  /// <summary>
  /// Reports a fight outcome with two separate flags, IsWin and IsFight, a repeated list of item
  /// rewards, a WaitTime and a battle report. Tags 6 to 9 follow the same optional zero-default
  /// pattern as SCAtkLegionCpyResult, so a zero count is left off the wire.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"SCMEFightResult")]
  [global::System.Serializable]
  public class SCMEFightResult : global::ProtoBuf.IExtensible {
    public SCMEFightResult() {}
    private bool _IsWin;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"IsWin", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool IsWin {
      get { return _IsWin; }
      set { _IsWin = value; }
    }
    private bool _IsFight;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"IsFight", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool IsFight {
      get { return _IsFight; }
      set { _IsFight = value; }
    }
    /// <summary>
    /// Items starts empty and is filled in wire order while decoding. A result with no rewards
    /// sends no tag-3 fields at all.
    /// </summary>
    private readonly global::System.Collections.Generic.List<SCMEFightResult.ItemParam> _Items = new global::System.Collections.Generic.List<SCMEFightResult.ItemParam>();
    [global::ProtoBuf.ProtoMember(3, Name=@"Items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SCMEFightResult.ItemParam> Items {
      get { return _Items; }
    }
    
    /// <summary>
    /// WaitTime is required and is written even when it is 0. This class does not give its unit.
    /// </summary>
    private uint _WaitTime;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"WaitTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint WaitTime {
      get { return _WaitTime; }
      set { _WaitTime = value; }
    }
    private SCBattleReport _Report;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Report", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SCBattleReport Report {
      get { return _Report; }
      set { _Report = value; }
    }
    private uint _SelfTroopCnt;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"SelfTroopCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint SelfTroopCnt {
      get { return _SelfTroopCnt; }
      set { _SelfTroopCnt = value; }
    }
    private uint _SelfDestroyTroopCnt;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"SelfDestroyTroopCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint SelfDestroyTroopCnt {
      get { return _SelfDestroyTroopCnt; }
      set { _SelfDestroyTroopCnt = value; }
    }
    private uint _OpponentTroopCnt;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"OpponentTroopCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint OpponentTroopCnt {
      get { return _OpponentTroopCnt; }
      set { _OpponentTroopCnt = value; }
    }
    private uint _OpponentDestroyTroopCnt;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"OpponentDestroyTroopCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint OpponentDestroyTroopCnt {
      get { return _OpponentDestroyTroopCnt; }
      set { _OpponentDestroyTroopCnt = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  
    /// <summary>
    /// Has the same shape as PBMailItem.Param, with ID at tag 1 and Cnt at tag 2, both unsigned
    /// varints. The bytes of one therefore decode as the other, even though the C# types and the
    /// count property names differ.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ItemParam")]
    [global::System.Serializable]
    public class ItemParam : global::ProtoBuf.IExtensible {
      public ItemParam() {}
      private uint _ID;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint ID {
        get { return _ID; }
        set { _ID = value; }
      }
      private uint _Cnt;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Cnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint Cnt {
        get { return _Cnt; }
        set { _Cnt = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
  }
  
  /// <summary>
  /// Made of a result code, an Index and a required battle report. Its ErrorCode has the same two
  /// values as the one in SCGetMEReportInfoBack, but it is a separate nested type, so code from one
  /// must be converted by number to use the other.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"SCGetMEReportFightBack")]
  [global::System.Serializable]
  public class SCGetMEReportFightBack : global::ProtoBuf.IExtensible {
    public SCGetMEReportFightBack() {}
    
    private SCGetMEReportFightBack.ErrorCode _Code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public SCGetMEReportFightBack.ErrorCode Code {
      get { return _Code; }
      set { _Code = value; }
    }
    private uint _Index;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Index {
      get { return _Index; }
      set { _Index = value; }
    }
    private SCBattleReport _Report;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Report", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SCBattleReport Report {
      get { return _Report; }
      set { _Report = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [global::ProtoBuf.ProtoContract(Name=@"ErrorCode")]
    public enum ErrorCode {
            
      [global::ProtoBuf.ProtoEnum(Name=@"Success", Value=0)]
      Success = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DataErr", Value=1)]
      DataErr = 1
    }
    
  }
  
  /// <summary>
  /// Joins a chat header, a raw-byte Content and a full battle report in one message, all three
  /// required. Base and Report are nested messages that stay null until they are set. Content is
  /// bytes and not a string, so its text encoding is decided by the reader, not by this class.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"SCExerciseWorldChat")]
  [global::System.Serializable]
  public class SCExerciseWorldChat : global::ProtoBuf.IExtensible {
    public SCExerciseWorldChat() {}
    
    private PBChatBase _Base;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Base", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public PBChatBase Base {
      get { return _Base; }
      set { _Base = value; }
    }
    private byte[] _Content;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] Content {
      get { return _Content; }
      set { _Content = value; }
    }
    private SCBattleReport _Report;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Report", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SCBattleReport Report {
      get { return _Report; }
      set { _Report = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  #endregion
  
}

#pragma warning restore 1591, 0612
#endregion
