/*
 * Has the same shape as CSTroopRefitCancel: one required unsigned Idx at field 1, serialized by
 * protobuf-net.
 */
namespace packet
{
  using ProtoBuf;
  using System;

  [Serializable, ProtoContract(Name="CSTroopRefitQuicken")]
  public class CSTroopRefitQuicken : IExtensible
  {
    private uint _Idx;
    private IExtension extensionObject;

    /// <summary>
    /// Unknown fields land here, so they can be written back out unchanged.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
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
  }
}
