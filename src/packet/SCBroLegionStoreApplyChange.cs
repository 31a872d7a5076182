/*
 * Two protobuf contracts. PBApplyParam is a record of seven required fields, and
 * SCBroLegionStoreApplyChange wraps one PBApplyParam in field 1 next to a bool IsAdd in field 2.
 * When the outer message is serialized, the inner record is written as a length-delimited
 * submessage under key 0x0A, and reading reverses this. Each class keeps its own extension object
 * for fields it does not recognise.
 */
using System;
using ProtoBuf;
namespace packet {
  [global::ProtoBuf.ProtoContract(Name=@"PBApplyParam")]
  [global::System.Serializable]
  public partial class PBApplyParam : global::ProtoBuf.IExtensible {
    private string _Order;
    /// <summary>
    /// protobuf-net writes a string as UTF-8 bytes behind a length prefix under key 0x0A. For
    /// example, "ab" becomes 0x0A 0x02 0x61 0x62.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Order", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Order {
      get { return _Order; }
      set { _Order = value; }
    }
    private ulong _RoleID;
    /// <summary>
    /// RoleID is a ulong varint under key 0x10.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"RoleID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong RoleID {
      get { return _RoleID; }
      set { _RoleID = value; }
    }
    private byte[] _Name;
    /// <summary>
    /// Unlike Order, Name is kept as raw bytes and is not decoded to text here. It is written
    /// length-delimited under key 0x1A.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] Name {
      get { return _Name; }
      set { _Name = value; }
    }
    private long _Date;
    /// <summary>
    /// Date is a signed long written as a plain varint, not zigzag-encoded, so any negative value
    /// takes the full 10 bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Date", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long Date {
      get { return _Date; }
      set { _Date = value; }
    }
    private packet.PBLegionStoreItemType _ItemType;
    /// <summary>
    /// The enum is sent as the varint of its numeric value under key 0x28.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"ItemType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public packet.PBLegionStoreItemType ItemType {
      get { return _ItemType; }
      set { _ItemType = value; }
    }
    private uint _ItemID;
    /// <summary>
    /// ItemID is a uint varint under key 0x30.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"ItemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint ItemID {
      get { return _ItemID; }
      set { _ItemID = value; }
    }
    private ulong _ItemCnt;
    /// <summary>
    /// ItemCnt is a ulong varint under key 0x38, so counts above the uint range still fit.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"ItemCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong ItemCnt {
      get { return _ItemCnt; }
      set { _ItemCnt = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name=@"SCBroLegionStoreApplyChange")]
  [global::System.Serializable]
  public partial class SCBroLegionStoreApplyChange : global::ProtoBuf.IExtensible {
    private packet.PBApplyParam _Apply;
    /// <summary>
    /// Apply is written as key 0x0A, then the length of the encoded PBApplyParam, then those bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Apply", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public packet.PBApplyParam Apply {
      get { return _Apply; }
      set { _Apply = value; }
    }
    private bool _IsAdd;
    /// <summary>
    /// A bool is a varint of 0 or 1 under key 0x10. Because the field is required, false is still
    /// sent, as 0x10 0x00.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"IsAdd", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool IsAdd {
      get { return _IsAdd; }
      set { _IsAdd = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
