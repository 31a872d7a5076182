/*
 * A protobuf-net message holding one required unsigned Index at field 1, with unrecognized fields
 * kept in extensionObject.
 */
namespace packet
{
  using ProtoBuf;
  using System;

  [Serializable, ProtoContract(Name="SCTroopsProduceBegin")]
  public class SCTroopsProduceBegin : IExtensible
  {
    private uint _Index;
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    /// <summary>
    /// Required, so an Index of 0 is still written, as tag byte 8 followed by one zero byte.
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
