/*
 * Carries one required result code at tag 1, written as a varint; its nested ErrorCode has Success
 * at 0 and four failure values numbered 1 to 4.
 */
using System;
using ProtoBuf;

namespace packet
{
  [global::ProtoBuf.ProtoContract(Name = @"SCSkillUpBack")]
  [Serializable]
  public class SCSkillUpBack : global::ProtoBuf.IExtensible
  {

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ErrorCode Code
    {
      get { return _Code; }
      set { _Code = value; }
    }
    [global::ProtoBuf.ProtoContract(Name=@"ErrorCode")]
    public enum ErrorCode
    {
            
      /// <summary>
      /// Only the ProtoEnum Value goes on the wire, never the member name, so each Value must equal
      /// the number the peer uses for that code.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"Success", Value=0)]
      Success = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ItemNotEnough", Value=1)]
      ItemNotEnough = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"RoleLvlNotEnough", Value=2)]
      RoleLvlNotEnough = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"IsMax", Value=3)]
      IsMax = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DataErr", Value=4)]
      DataErr = 4
    }

    /// <summary>
    /// Starts at 0, so an unset reply reads as Success.
    /// </summary>
    private ErrorCode _Code = default(ErrorCode);
    private global::ProtoBuf.IExtension extensionObject;
  
    public SCSkillUpBack() {}
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
}
