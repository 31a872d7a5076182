/*
 * A server reply whose only field is a required ErrorCode, with five possible values from 0 to 4.
 * The code goes on the wire as a varint in field 1, and unknown fields are kept in the extension
 * object.
 */
using System;
using ProtoBuf;
namespace packet {
  [global::ProtoBuf.ProtoContract(Name=@"SCGetLegionCpyRewardBack")]
  [global::System.Serializable]
  public partial class SCGetLegionCpyRewardBack : global::ProtoBuf.IExtensible {
    private packet.SCGetLegionCpyRewardBack.ErrorCode _Code;
    /// <summary>
    /// These enum values are fixed by ProtoEnum, and each one is sent as its number.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = "ErrorCode")]
    public enum ErrorCode
    {

      [global::ProtoBuf.ProtoEnum(Name = "Success", Value = 0)]
      Success = 0,

      [global::ProtoBuf.ProtoEnum(Name = "DataErr", Value = 1)]
      DataErr = 1,

      [global::ProtoBuf.ProtoEnum(Name = "StateErr", Value = 2)]
      StateErr = 2,

      [global::ProtoBuf.ProtoEnum(Name = "LvlErr", Value = 3)]
      LvlErr = 3,

      [global::ProtoBuf.ProtoEnum(Name = "DonationErr", Value = 4)]
      DonationErr = 4
    }
  
    /// <summary>
    /// Code is always written. DonationErr encodes as 0x08 0x04, and Success encodes as 0x08 0x00.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public packet.SCGetLegionCpyRewardBack.ErrorCode Code {
      get { return _Code; }
      set { _Code = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
