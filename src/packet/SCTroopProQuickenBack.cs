/*
 * Carries a required unsigned Index at tag 1 and a required result code at tag 2; the nested
 * ErrorCode runs from Success (0) to GoldNotEnough (3).
 */
using System;
using ProtoBuf;

namespace packet
{
  [global::ProtoBuf.ProtoContract(Name = @"SCTroopProQuickenBack")]
  [Serializable]
  public class SCTroopProQuickenBack : global::ProtoBuf.IExtensible
  {

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Index
    {
      get { return _Index; }
      set { _Index = value; }
    }

    /// <summary>
    /// GoldNotEnough is 3 here but 1 in SCSkillResetBack.ErrorCode, so codes from different
    /// messages cannot be swapped for one another.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
            
      [global::ProtoBuf.ProtoEnum(Name=@"StateErr", Value=1)]
      StateErr = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DataErr", Value=2)]
      DataErr = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"GoldNotEnough", Value=3)]
      GoldNotEnough = 3
    }

    /// <summary>
    /// Both fields start at 0, so a new reply holds Index 0 and Success.
    /// </summary>
    private uint _Index = default(uint);
    private ErrorCode _Code = default(ErrorCode);
    private global::ProtoBuf.IExtension extensionObject;
  
    public SCTroopProQuickenBack() {}
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
}
