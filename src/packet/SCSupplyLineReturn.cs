/*
 * Carries a result record with three parts: four required unsigned values at tags 1 to 4, a
 * repeated list of item IDs at tag 5, and four optional counters at tags 6 to 9. Required fields
 * are always written. The optional counters are written only when non-zero, because their
 * DefaultValue is 0, and the receiver reads 0 for a counter that was not sent. The item list is
 * get-only, so protobuf-net fills it by adding to the list the field already holds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace packet
{
  [global::ProtoBuf.ProtoContract(Name = @"SCSupplyLineReturn")]
  [Serializable]
  public class SCSupplyLineReturn : global::ProtoBuf.IExtensible
  {

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Assess", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Assess
    {
      get { return _Assess; }
      set { _Assess = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Exp
    {
      get { return _Exp; }
      set { _Exp = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Prestige", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Prestige
    {
      get { return _Prestige; }
      set { _Prestige = value; }
    }
    /// <summary>
    /// The list is not packed, so each ID is written with its own tag-5 key; three IDs cost three
    /// keys. An empty list writes nothing, and duplicate IDs are kept in their order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, Name=@"ItemIDs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<uint> ItemIDs
    {
      get { return _ItemIDs; }
    }
  
    /// <summary>
    /// Optional with DefaultValue 0: protobuf-net leaves the field out when it is 0, so a count of
    /// 0 and a missing field read the same on arrival.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"RoleTroopCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint RoleTroopCnt
    {
      get { return _RoleTroopCnt; }
      set { _RoleTroopCnt = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"RoleDestroyTroopCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint RoleDestroyTroopCnt
    {
      get { return _RoleDestroyTroopCnt; }
      set { _RoleDestroyTroopCnt = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"NpcTroopCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint NpcTroopCnt
    {
      get { return _NpcTroopCnt; }
      set { _NpcTroopCnt = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"NpcDestroyTroopCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint NpcDestroyTroopCnt
    {
      get { return _NpcDestroyTroopCnt; }
      set { _NpcDestroyTroopCnt = value; }
    }

    private uint _ID = default(uint);
    private uint _Assess = default(uint);
    private uint _Exp = default(uint);
    private uint _Prestige = default(uint);
    /// <summary>
    /// Readonly and created here, so ItemIDs is never null. Callers add to the list rather than
    /// replace it, and deserialization appends to whatever it already holds.
    /// </summary>
    private readonly List<uint> _ItemIDs = new List<uint>();
    private uint _RoleTroopCnt = default(uint);
    private uint _RoleDestroyTroopCnt = default(uint);
    private uint _NpcTroopCnt = default(uint);
    private uint _NpcDestroyTroopCnt = default(uint);
    private global::ProtoBuf.IExtension extensionObject;
  
    public SCSupplyLineReturn() {}
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
}
