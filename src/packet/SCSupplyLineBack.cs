/*
 * Carries an ID at tag 1 and a result code at tag 2, both required varints. The nested ErrorCode
 * has Success at 0 and seven failure values from 1 to 7. The receiver matches each value by its
 * tag number, not by its declaration order.
 */
using System;
using ProtoBuf;

namespace packet
{
  [global::ProtoBuf.ProtoContract(Name = @"SCSupplyLineBack")]
  [Serializable]
  public class SCSupplyLineBack : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// Sent even when 0, so the receiver always gets an ID alongside the code.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint ID
    {
      get { return _ID; }
      set { _ID = value; }
    }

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
            
      /// <summary>
      /// Member names are not sent on the wire, only the Value 1, so renaming a member here does
      /// not change what the peer receives.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"RoleLvlNotEnouth", Value=1)]
      RoleLvlNotEnouth = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DataError", Value=2)]
      DataError = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"TroopCountErr", Value=3)]
      TroopCountErr = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EnergyNotEnough", Value=4)]
      EnergyNotEnough = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"IsAttacked", Value=5)]
      IsAttacked = 5,
            
      [global::ProtoBuf.ProtoEnum(Name=@"PartBagNotEnough", Value=6)]
      PartBagNotEnough = 6,
            
      [global::ProtoBuf.ProtoEnum(Name=@"PieceBagNotEnough", Value=7)]
      PieceBagNotEnough = 7
    }

    /// <summary>
    /// Both fields start at 0, so an unfilled reply carries ID 0 and Success.
    /// </summary>
    private uint _ID = default(uint);
    private ErrorCode _Code = default(ErrorCode);
    private global::ProtoBuf.IExtension extensionObject;
  
    public SCSupplyLineBack() {}
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
}
