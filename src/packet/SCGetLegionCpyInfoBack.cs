/*
 * A server reply made of a required ErrorCode and a repeated list of TroopInfo records, each
 * holding Pos, ID and Cnt as uint varints. protobuf-net writes Code first as field 1, then every
 * TroopInfo as its own length-delimited field-2 entry. When reading, it appends each entry to the
 * Troops list created at construction. The outer class and each TroopInfo keep separate extension
 * objects.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace packet {
  [global::ProtoBuf.ProtoContract(Name=@"SCGetLegionCpyInfoBack")]
  [global::System.Serializable]
  public partial class SCGetLegionCpyInfoBack : global::ProtoBuf.IExtensible {
    private packet.SCGetLegionCpyInfoBack.ErrorCode _Code;
    /// <summary>
    /// The numbers given in ProtoEnum are what goes on the wire, so renumbering them breaks
    /// agreement with the peer that encodes or decodes these codes.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = "ErrorCode")]
    public enum ErrorCode
    {

      [global::ProtoBuf.ProtoEnum(Name = "Success", Value = 0)]
      Success = 0,

      [global::ProtoBuf.ProtoEnum(Name = "DataErr", Value = 1)]
      DataErr = 1,

      [global::ProtoBuf.ProtoEnum(Name = "LvlErr", Value = 2)]
      LvlErr = 2
    }
  
    /// <summary>
    /// Code is written as the enum's varint. LvlErr encodes as 0x08 0x02, and Success is still
    /// written, as 0x08 0x00, because the field is required.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public packet.SCGetLegionCpyInfoBack.ErrorCode Code {
      get { return _Code; }
      set { _Code = value; }
    }
    /// <summary>
    /// The list is readonly and created at construction, so Troops is not null. Deserializing into
    /// an existing instance adds to the entries already present, so clear the list before reusing
    /// an instance.
    /// </summary>
    private readonly global::System.Collections.Generic.List<packet.SCGetLegionCpyInfoBack.TroopInfo> _Troops = new global::System.Collections.Generic.List<packet.SCGetLegionCpyInfoBack.TroopInfo>();
    /// <summary>
    /// The list is not packed: each TroopInfo is written under key 0x12 with its own length, and an
    /// empty list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"Troops", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<packet.SCGetLegionCpyInfoBack.TroopInfo> Troops {
      get { return _Troops; }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TroopInfo")]
    public partial class TroopInfo : global::ProtoBuf.IExtensible {
      private uint _Pos;
      /// <summary>
      /// Pos is field 1 of each entry. Nothing in this class checks Pos values for duplicates
      /// within Troops.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint Pos {
        get { return _Pos; }
        set { _Pos = value; }
      }
      private uint _ID;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint ID {
        get { return _ID; }
        set { _ID = value; }
      }
      private uint _Cnt;
      /// <summary>
      /// Cnt is field 3 under key 0x18. A TroopInfo with Pos 1, ID 2 and Cnt 3 encodes as 0x08 0x01
      /// 0x10 0x02 0x18 0x03, which is 6 bytes.
      /// </summary>
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Cnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint Cnt {
        get { return _Cnt; }
        set { _Cnt = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
