/*
 * A server reply carrying a required ErrorCode, a required uint Donation, and a repeated list of
 * ItemParam records that each pair an Idx with a Cnt. protobuf-net writes the Code and the
 * Donation as varints in fields 1 and 2, then each ItemParam as its own length-delimited field-3
 * entry. When reading, it appends entries to the Items list created at construction.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace packet {
  [global::ProtoBuf.ProtoContract(Name=@"SCGetLegionGemInfoBack")]
  [global::System.Serializable]
  public partial class SCGetLegionGemInfoBack : global::ProtoBuf.IExtensible {
    private packet.SCGetLegionGemInfoBack.ErrorCode _Code;
    [global::ProtoBuf.ProtoContract(Name = "ErrorCode")]
    public enum ErrorCode
    {

      [global::ProtoBuf.ProtoEnum(Name = "Success", Value = 0)]
      Success = 0,

      [global::ProtoBuf.ProtoEnum(Name = "DataErr", Value = 1)]
      DataErr = 1
    }
  
    /// <summary>
    /// Code is written under key 0x08 even for Success.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public packet.SCGetLegionGemInfoBack.ErrorCode Code {
      get { return _Code; }
      set { _Code = value; }
    }
    private uint _Donation;
    /// <summary>
    /// Donation is a uint varint under key 0x10. For example, 300 encodes as 0x10 0xAC 0x02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Donation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Donation {
      get { return _Donation; }
      set { _Donation = value; }
    }
    /// <summary>
    /// The list is readonly and created with the object, so Items is not null, and deserialization
    /// appends to it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<packet.SCGetLegionGemInfoBack.ItemParam> _Items = new global::System.Collections.Generic.List<packet.SCGetLegionGemInfoBack.ItemParam>();
    /// <summary>
    /// The list is not packed. For example, an item with Idx 2 and Cnt 10 encodes as 0x1A 0x04 0x08
    /// 0x02 0x10 0x0A, which is 6 bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"Items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<packet.SCGetLegionGemInfoBack.ItemParam> Items {
      get { return _Items; }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ItemParam")]
    public partial class ItemParam : global::ProtoBuf.IExtensible {
      private uint _Idx;
      /// <summary>
      /// Idx is field 1 inside each ItemParam. Nothing in this class rejects two items with the
      /// same Idx.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Idx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint Idx {
        get { return _Idx; }
        set { _Idx = value; }
      }
      private uint _Cnt;
      /// <summary>
      /// Cnt is field 2 under key 0x10. Because it is required, a count of 0 is still sent.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Cnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
