/*
 * Carries three required fields: an unsigned Index at tag 2, a result code at tag 3 and a signed
 * 64-bit SurplusTime at tag 4. The nested ErrorCode has Success at 0 and four failure values from
 * 1 to 4.
 */
using System;
using ProtoBuf;

namespace packet
{
  [global::ProtoBuf.ProtoContract(Name = @"SCTroopProQuickenByItemBack")]
  [Serializable]
  public class SCTroopProQuickenByItemBack : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// Tags begin at 2 here, and no field uses tag 1. The tag numbers, not the order of the fields,
    /// must match the peer's definition.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Index
    {
      get { return _Index; }
      set { _Index = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ErrorCode Code
    {
      get { return _Code; }
      set { _Code = value; }
    }
    /// <summary>
    /// TwosComplement writes a long as a plain varint. Non-negative values take 1 to 9 bytes, while
    /// any negative value, even -1, takes the full 10 bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"SurplusTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long SurplusTime
    {
      get { return _SurplusTime; }
      set { _SurplusTime = value; }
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
            
      [global::ProtoBuf.ProtoEnum(Name=@"ItemCntErr", Value=3)]
      ItemCntErr = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ItemTypeErr", Value=4)]
      ItemTypeErr = 4
    }

    private uint _Index = default(uint);
    private ErrorCode _Code = default(ErrorCode);
    /// <summary>
    /// A fresh instance holds 0.
    /// </summary>
    private long _SurplusTime = default(long);
    private global::ProtoBuf.IExtension extensionObject;
  
    public SCTroopProQuickenByItemBack() {}
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
}
