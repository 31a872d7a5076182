/*
 * Carries three required unsigned numbers, Idx, ItemID and Count, as a protobuf-net message. Field
 * numbers 1 to 3 fix their place on the wire, not the order the properties are declared in.
 */
namespace packet
{
  using ProtoBuf;
  using System;

  [Serializable, ProtoContract(Name="CSTroopRefQuickenByItem")]
  public class CSTroopRefQuickenByItem : IExtensible
  {
    private uint _Count;
    private uint _Idx;
    private uint _ItemID;
    private IExtension extensionObject;

    /// <summary>
    /// Lets protobuf-net keep fields it does not recognize. The holder is created only when
    /// createIfMissing is true, so those fields survive a read and rewrite.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    /// <summary>
    /// Required, so Count is written even when zero. As an unsigned varint, a value of 300 takes
    /// two bytes.
    /// </summary>
    [ProtoMember(3, IsRequired=true, Name="Count", DataFormat=DataFormat.TwosComplement)]
    public uint Count
    {
      get
      {
        return this._Count;
      }
      set
      {
        this._Count = value;
      }
    }

    [ProtoMember(1, IsRequired=true, Name="Idx", DataFormat=DataFormat.TwosComplement)]
    public uint Idx
    {
      get
      {
        return this._Idx;
      }
      set
      {
        this._Idx = value;
      }
    }

    [ProtoMember(2, IsRequired=true, Name="ItemID", DataFormat=DataFormat.TwosComplement)]
    public uint ItemID
    {
      get
      {
        return this._ItemID;
      }
      set
      {
        this._ItemID = value;
      }
    }
  }
}
