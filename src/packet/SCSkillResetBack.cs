/*
 * Carries a single result code as required protobuf tag 1, written as a varint; the nested
 * ErrorCode is either Success (0) or GoldNotEnough (1).
 */
using System;
using ProtoBuf;

namespace packet
{
  [global::ProtoBuf.ProtoContract(Name = @"SCSkillResetBack")]
  [Serializable]
  public class SCSkillResetBack : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// Required, so the code is written even when it is Success, whose value 0 would otherwise be
    /// left out as the default.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ErrorCode Code
    {
      get { return _Code; }
      set { _Code = value; }
    }
    [global::ProtoBuf.ProtoContract(Name=@"ErrorCode")]
    public enum ErrorCode
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"Success", Value=0)]
      Success = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"GoldNotEnough", Value=1)]
      GoldNotEnough = 1
    }

    /// <summary>
    /// A new instance reports Success because default(ErrorCode) is 0.
    /// </summary>
    private ErrorCode _Code = default(ErrorCode);
    private global::ProtoBuf.IExtension extensionObject;
  
    public SCSkillResetBack() {}
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
}
