/*
 * Carries one message with a PBTankType value and eight float attribute values, mapped to protobuf
 * tags 1 to 9 by protobuf-net attributes. Every field is marked required, so protobuf-net writes
 * each one even when it holds 0. The receiver therefore gets a full set of values, not only the
 * non-zero ones. Fields on the wire that this type does not declare are kept through IExtensible
 * in the extension object.
 */
using System;
using ProtoBuf;

namespace packet
{
  [global::ProtoBuf.ProtoContract(Name = @"SCPartAddChange")]
  [Serializable]
  public class SCPartAddChange : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// The tag number identifies each field on the wire, not the property name or its order.
    /// Changing a number breaks decoding with any peer that still uses the old one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"TType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public PBTankType TType
    {
      get { return _TType; }
      set { _TType = value; }
    }
    /// <summary>
    /// FixedSize writes each float as a 4-byte little-endian fixed32 value, so every attribute
    /// costs the same space whatever its size. For example, 0.5 and 12345.0 each take 4 bytes after
    /// the tag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"AttrHp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float AttrHp
    {
      get { return _AttrHp; }
      set { _AttrHp = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"AttrAttack", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float AttrAttack
    {
      get { return _AttrAttack; }
      set { _AttrAttack = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"AttrHit", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float AttrHit
    {
      get { return _AttrHit; }
      set { _AttrHit = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"AttrDodge", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float AttrDodge
    {
      get { return _AttrDodge; }
      set { _AttrDodge = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"AttrCrit", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float AttrCrit
    {
      get { return _AttrCrit; }
      set { _AttrCrit = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"AttrArmour", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float AttrArmour
    {
      get { return _AttrArmour; }
      set { _AttrArmour = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"AttrProtect", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float AttrProtect
    {
      get { return _AttrProtect; }
      set { _AttrProtect = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"AttrBreak", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float AttrBreak
    {
      get { return _AttrBreak; }
      set { _AttrBreak = value; }
    }

    /// <summary>
    /// Backing fields start at the type defaults, so an instance that is built but not filled sends
    /// TType 0 and every attribute as 0.
    /// </summary>
    private PBTankType _TType = default(PBTankType);
    private float _AttrHp = default(float);
    private float _AttrAttack = default(float);
    private float _AttrHit = default(float);
    private float _AttrDodge = default(float);
    private float _AttrCrit = default(float);
    private float _AttrArmour = default(float);
    private float _AttrProtect = default(float);
    private float _AttrBreak = default(float);
    private global::ProtoBuf.IExtension extensionObject;
  
    public SCPartAddChange() {}
  
    /// <summary>
    /// protobuf-net calls this to store fields it does not recognise. With createIfMissing false it
    /// returns the current holder, which may be null. With true it allocates the holder into
    /// extensionObject on first use, so unknown data survives a read-then-write round trip.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
}
