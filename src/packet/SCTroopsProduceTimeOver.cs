/*
 * Has the same shape as SCTroopsProduceBegin: one required unsigned Index at field 1, serialized
 * by protobuf-net.
 */
namespace packet
{
  using ProtoBuf;
  using System;

  [Serializable, ProtoContract(Name="SCTroopsProduceTimeOver")]
  public class SCTroopsProduceTimeOver : IExtensible
  {
    private uint _Index;
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    /// <summary>
    /// Always written, including 0. Larger values grow one byte for every seven bits.
    /// </summary>
    [ProtoMember(1, IsRequired=true, Name="Index", DataFormat=DataFormat.TwosComplement)]
    public uint Index
    {
      get
      {
        return this._Index;
      }
      set
      {
        this._Index = value;
      }
    }
  }
}
