/*
 * Carries a required result code at tag 1 and a repeated list of nested SupplyLineGet records at
 * tag 2. Each record holds a required ID, Exp and Prestige plus its own repeated list of item IDs,
 * so the message nests two levels of lists. Both lists are get-only and created with their owners,
 * so they are never null and are filled by adding entries.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace packet
{
  [global::ProtoBuf.ProtoContract(Name = @"SCSupplyLineSweepBack")]
  [Serializable]
  public class SCSupplyLineSweepBack : global::ProtoBuf.IExtensible
  {

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ErrorCode Code
    {
      get { return _Code; }
      set { _Code = value; }
    }
    /// <summary>
    /// Each SupplyLineGet is written as a length-delimited sub-message under tag 2, one per entry,
    /// in list order. An empty list writes no tag-2 data at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"List", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<SupplyLineGet> List
    {
      get { return _List; }
    }
    [global::ProtoBuf.ProtoContract(Name=@"ErrorCode")]
    public enum ErrorCode
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"Success", Value=0)]
      Success = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"BagSpackeFull", Value=1)]
      BagSpackeFull = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"EnergyNotEnough", Value=2)]
      EnergyNotEnough = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"VipLvlErr", Value=3)]
      VipLvlErr = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"NotExist", Value=4)]
      NotExist = 4
    }

    /// <summary>
    /// Declared inside SCSupplyLineSweepBack, so it is a distinct type from any other record with a
    /// similar shape, such as the fields of SCSupplyLineReturn.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"SupplyLineGet")]
    [Serializable]
    public class SupplyLineGet : global::ProtoBuf.IExtensible
    {

      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint ID
      {
        get { return _ID; }
        set { _ID = value; }
      }
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint Exp
      {
        get { return _Exp; }
        set { _Exp = value; }
      }
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Prestige", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint Prestige
      {
        get { return _Prestige; }
        set { _Prestige = value; }
      }
      /// <summary>
      /// Tag 4 is numbered within SupplyLineGet, separately from the outer message's tags. The list
      /// is not packed, so each item ID is written with its own key.
      /// </summary>
      [global::ProtoBuf.ProtoMember(4, Name=@"ItemIDs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public List<uint> ItemIDs
      {
        get { return _ItemIDs; }
      }

      private uint _ID = default(uint);
      private uint _Exp = default(uint);
      private uint _Prestige = default(uint);
      private readonly List<uint> _ItemIDs = new List<uint>();
      private global::ProtoBuf.IExtension extensionObject;
    
      public SupplyLineGet() {}
    
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    

    private ErrorCode _Code = default(ErrorCode);
    /// <summary>
    /// A fresh reply has Code Success and an empty List.
    /// </summary>
    private readonly List<SupplyLineGet> _List = new List<SupplyLineGet>();
    private global::ProtoBuf.IExtension extensionObject;
  
    public SCSupplyLineSweepBack() {}
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
}
