/*
 * Carries one required result code at tag 1, from a nested ErrorCode with Success at 0 and five
 * failure values numbered 1 to 5.
 */
using System;
using ProtoBuf;

namespace packet
{
  [global::ProtoBuf.ProtoContract(Name = @"SCStrengPartBack")]
  [Serializable]
  public class SCStrengPartBack : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// Written as a varint even when it is 0, because IsRequired stops protobuf-net from skipping
    /// the default.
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
            
      /// <summary>
      /// DataErr is 1 here, but 3 in SCSpyBack and 4 in SCSkillUpBack. Compare against this type's
      /// members, not against raw numbers.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"DataErr", Value=1)]
      DataErr = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RoleLvlNotEnough", Value=2)]
      RoleLvlNotEnough = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MaxLvl", Value=3)]
      MaxLvl = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ProtectItemNotEnough", Value=4)]
      ProtectItemNotEnough = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ResNotEnough", Value=5)]
      ResNotEnough = 5
    }

    /// <summary>
    /// Starts at Success (0) until a result is assigned.
    /// </summary>
    private ErrorCode _Code = default(ErrorCode);
    private global::ProtoBuf.IExtension extensionObject;
  
    public SCStrengPartBack() {}
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
}
