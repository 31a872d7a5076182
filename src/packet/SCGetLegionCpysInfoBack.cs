/*
 * A server reply that combines a required ErrorCode with three ulong fields, a repeated float list
 * and a uint count, in tags 1 to 6. protobuf-net writes the scalar fields as varints, and each
 * float in CpyInfo as a fixed 4-byte entry. When reading, it appends floats to the list created at
 * construction. Nothing in this class ties CpyCnt to how many entries CpyInfo holds.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace packet {
  [global::ProtoBuf.ProtoContract(Name=@"SCGetLegionCpysInfoBack")]
  [global::System.Serializable]
  public partial class SCGetLegionCpysInfoBack : global::ProtoBuf.IExtensible {
    private packet.SCGetLegionCpysInfoBack.ErrorCode _Code;
    [global::ProtoBuf.ProtoContract(Name = "ErrorCode")]
    public enum ErrorCode
    {

      [global::ProtoBuf.ProtoEnum(Name = "Success", Value = 0)]
      Success = 0,

      [global::ProtoBuf.ProtoEnum(Name = "DataErr", Value = 1)]
      DataErr = 1
    }
  
    /// <summary>
    /// Code is a varint under key 0x08. A DataErr reply starts 0x08 0x01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public packet.SCGetLegionCpysInfoBack.ErrorCode Code {
      get { return _Code; }
      set { _Code = value; }
    }
    private ulong _OpenInfo;
    /// <summary>
    /// OpenInfo is a ulong varint under key 0x10 and takes up to 10 bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"OpenInfo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong OpenInfo {
      get { return _OpenInfo; }
      set { _OpenInfo = value; }
    }
    private ulong _RateInfo;
    /// <summary>
    /// RateInfo is written under key 0x18. Because it is required, it is sent even when it is 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"RateInfo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong RateInfo {
      get { return _RateInfo; }
      set { _RateInfo = value; }
    }
    private ulong _MemRateInfo;
    /// <summary>
    /// MemRateInfo is written under key 0x20.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"MemRateInfo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong MemRateInfo {
      get { return _MemRateInfo; }
      set { _MemRateInfo = value; }
    }
    /// <summary>
    /// The list is readonly and created at construction, so it is not null, and reading appends to
    /// whatever it already holds.
    /// </summary>
    private readonly global::System.Collections.Generic.List<float> _CpyInfo = new global::System.Collections.Generic.List<float>();
    /// <summary>
    /// The list is not packed, so each float is its own entry: key 0x2D plus 4 bytes. Three values
    /// therefore take 15 bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, Name=@"CpyInfo", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public global::System.Collections.Generic.List<float> CpyInfo {
      get { return _CpyInfo; }
    }

    private uint _CpyCnt;
    /// <summary>
    /// CpyCnt is a separate required varint under key 0x30. The code does not derive it from
    /// CpyInfo.Count.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"CpyCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint CpyCnt {
      get { return _CpyCnt; }
      set { _CpyCnt = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
