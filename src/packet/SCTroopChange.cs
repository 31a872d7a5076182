/*
 * Carries four required varint fields: a TroopType at tag 1, and unsigned ID, Count and Pos at
 * tags 2 to 4. The nested TroopType numbers its members from 1 (Idle) to 3 (Repair).
 */
using System;
using ProtoBuf;

namespace packet
{
  [global::ProtoBuf.ProtoContract(Name = @"SCTroopChange")]
  [Serializable]
  public class SCTroopChange : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// Because the field is required, the type is written even when it holds its default value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public TroopType Type
    {
      get { return _Type; }
      set { _Type = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Count
    {
      get { return _Count; }
      set { _Count = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Pos
    {
      get { return _Pos; }
      set { _Pos = value; }
    }
    [global::ProtoBuf.ProtoContract(Name=@"TroopType")]
    public enum TroopType
    {
            
      /// <summary>
      /// Numbering starts at 1, so no member has the value 0.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"Idle", Value=1)]
      Idle = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"Defense", Value=2)]
      Defense = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"Repair", Value=3)]
      Repair = 3
    }

    /// <summary>
    /// default(TroopType) is 0, which matches none of Idle, Defense or Repair, so a new instance
    /// holds an unnamed value until Type is set.
    /// </summary>
    private TroopType _Type = default(TroopType);
    private uint _ID = default(uint);
    private uint _Count = default(uint);
    private uint _Pos = default(uint);
    private global::ProtoBuf.IExtension extensionObject;
  
    public SCTroopChange() {}
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
}
