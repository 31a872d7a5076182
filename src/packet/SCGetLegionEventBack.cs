/*
 * Two protobuf contracts. PBEventParam holds Date as raw bytes, an EventIdx enum and a repeated
 * list of byte-array Params. SCGetLegionEventBack carries a required ErrorCode and a repeated list
 * of PBEventParam entries. When serialized, each event is written as a length-delimited field-2
 * submessage, and its Params are nested inside it as their own field-3 entries. Both lists are
 * created at construction, and reading appends to them.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace packet {
  [global::ProtoBuf.ProtoContract(Name=@"PBEventParam")]
  [global::System.Serializable]
  public partial class PBEventParam : global::ProtoBuf.IExtensible {
    private byte[] _Date;
    /// <summary>
    /// Date here is a byte array and not a number, so this class leaves its layout to whichever
    /// side builds or reads it. It is written under key 0x0A.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Date", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] Date {
      get { return _Date; }
      set { _Date = value; }
    }
    private packet.PBLegionEventIdx _EventIdx;
    /// <summary>
    /// EventIdx is sent as the varint of the enum's numeric value under key 0x10.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"EventIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public packet.PBLegionEventIdx EventIdx {
      get { return _EventIdx; }
      set { _EventIdx = value; }
    }
    /// <summary>
    /// The list is readonly and never replaced. Deserialization adds one array per incoming entry,
    /// so reusing an instance keeps any old entries.
    /// </summary>
    private readonly global::System.Collections.Generic.List<byte[]> _Params = new global::System.Collections.Generic.List<byte[]>();
    /// <summary>
    /// Each entry is written separately under key 0x1A with its own length, and an empty array
    /// still produces 0x1A 0x00, so the number of entries survives. For example, arrays of 2 bytes
    /// and 1 byte encode to 4 + 3 = 7 bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"Params", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<byte[]> Params {
      get { return _Params; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name=@"SCGetLegionEventBack")]
  [global::System.Serializable]
  public partial class SCGetLegionEventBack : global::ProtoBuf.IExtensible {
    private packet.SCGetLegionEventBack.ErrorCode _Code;
    [global::ProtoBuf.ProtoContract(Name = "ErrorCode")]
    public enum ErrorCode
    {

      [global::ProtoBuf.ProtoEnum(Name = "Success", Value = 0)]
      Success = 0,

      [global::ProtoBuf.ProtoEnum(Name = "DataErr", Value = 1)]
      DataErr = 1
    }

    /// <summary>
    /// Code is required, so Success still appears on the wire, as 0x08 0x00.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public packet.SCGetLegionEventBack.ErrorCode Code {
      get { return _Code; }
      set { _Code = value; }
    }
    /// <summary>
    /// The list is created once with the object and filled by appending during deserialization.
    /// </summary>
    private readonly global::System.Collections.Generic.List<packet.PBEventParam> _Events = new global::System.Collections.Generic.List<packet.PBEventParam>();
    /// <summary>
    /// Each PBEventParam is written under key 0x12, followed by its encoded length and its fields.
    /// An empty Events list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"Events", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<packet.PBEventParam> Events {
      get { return _Events; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
