/*
 * Carries a repeated list of nested Addition records at tag 1. Each record pairs a PBTankType
 * value with an attribute selector and one float. The nested AttrType numbers eight attributes
 * from Hp (1) to Break (8), the same names and order as the float fields of SCPartAddChange, so
 * each entry here carries a single attribute value. The list is get-only and never null, and an
 * empty list writes nothing.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace packet
{
  [global::ProtoBuf.ProtoContract(Name = @"SCTroopsAddChange")]
  [Serializable]
  public class SCTroopsAddChange : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// Each Addition is written as a length-delimited sub-message under tag 1. Several entries may
    /// share a TType or an AType, and all of them are kept in order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"Add", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Addition> Add
    {
      get { return _Add; }
    }
    [global::ProtoBuf.ProtoContract(Name=@"AttrType")]
    public enum AttrType
    {
            
      /// <summary>
      /// Starts at 1, so the value 0 names no attribute.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"Hp", Value=1)]
      Hp = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"Attack", Value=2)]
      Attack = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"Hit", Value=3)]
      Hit = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"Dodge", Value=4)]
      Dodge = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"Crit", Value=5)]
      Crit = 5,
            
      [global::ProtoBuf.ProtoEnum(Name=@"Armour", Value=6)]
      Armour = 6,
            
      [global::ProtoBuf.ProtoEnum(Name=@"Protect", Value=7)]
      Protect = 7,
            
      [global::ProtoBuf.ProtoEnum(Name=@"Break", Value=8)]
      Break = 8
    }

    [global::ProtoBuf.ProtoContract(Name=@"Addition")]
    [Serializable]
    public class Addition : global::ProtoBuf.IExtensible
    {

      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"TType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public PBTankType TType
      {
        get { return _TType; }
        set { _TType = value; }
      }

      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"AType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public AttrType AType
      {
        get { return _AType; }
        set { _AType = value; }
      }
      /// <summary>
      /// FixedSize float, written as 4 bytes on the wire whatever its value.
      /// </summary>
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Val", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float Val
      {
        get { return _Val; }
        set { _Val = value; }
      }

      private PBTankType _TType = default(PBTankType);
      /// <summary>
      /// default(AttrType) is 0, which is none of the declared members, so a new Addition names no
      /// attribute until AType is set.
      /// </summary>
      private AttrType _AType = default(AttrType);
      private float _Val = default(float);
      private global::ProtoBuf.IExtension extensionObject;
    
      public Addition() {}
    
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    

    /// <summary>
    /// Readonly and created here, so Add is never null; callers and the deserializer both append to
    /// this list.
    /// </summary>
    private readonly List<Addition> _Add = new List<Addition>();
    private global::ProtoBuf.IExtension extensionObject;
  
    public SCTroopsAddChange() {}
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
}
