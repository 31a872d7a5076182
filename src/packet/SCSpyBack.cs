/*
 * Carries a single required result code at tag 1, encoded as a varint, drawn from a nested
 * ErrorCode of five values from Success (0) to Protect (4).
 */
using System;
using ProtoBuf;

namespace packet
{
  [global::ProtoBuf.ProtoContract(Name = @"SCSpyBack")]
  [Serializable]
  public class SCSpyBack : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// Each nested ErrorCode is a separate type, so 3 means DataErr in this enum while the same
    /// number means IsMax in SCSkillUpBack.ErrorCode.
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
            
      [global::ProtoBuf.ProtoEnum(Name=@"ResNotEnough", Value=1)]
      ResNotEnough = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EmptyCell", Value=2)]
      EmptyCell = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DataErr", Value=3)]
      DataErr = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"Protect", Value=4)]
      Protect = 4
    }

    /// <summary>
    /// Defaults to Success, so any failure has to be assigned before the message is sent.
    /// </summary>
    private ErrorCode _Code = default(ErrorCode);
    private global::ProtoBuf.IExtension extensionObject;
  
    public SCSpyBack() {}
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
}
