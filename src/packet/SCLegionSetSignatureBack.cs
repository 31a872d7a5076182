/*
 * A server reply whose only field is a required ErrorCode, with either Success (0) or DataErr (1),
 * sent as a varint in field 1. Unknown fields are kept in the extension object.
 */
using System;
using ProtoBuf;
namespace packet {
  [global::ProtoBuf.ProtoContract(Name=@"SCLegionSetSignatureBack")]
  [global::System.Serializable]
  public partial class SCLegionSetSignatureBack : global::ProtoBuf.IExtensible {
    private packet.SCLegionSetSignatureBack.ErrorCode _Code;
    [global::ProtoBuf.ProtoContract(Name = "ErrorCode")]
    public enum ErrorCode
    {

      [global::ProtoBuf.ProtoEnum(Name = "Success", Value = 0)]
      Success = 0,

      [global::ProtoBuf.ProtoEnum(Name = "DataErr", Value = 1)]
      DataErr = 1
    }
  
    /// <summary>
    /// Code is always written: Success encodes as 0x08 0x00, and DataErr encodes as 0x08 0x01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public packet.SCLegionSetSignatureBack.ErrorCode Code {
      get { return _Code; }
      set { _Code = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
