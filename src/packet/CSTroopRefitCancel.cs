/*
 * A protobuf-net message holding one required unsigned Idx as field 1, with any unrecognized
 * fields kept in extensionObject.
 */
namespace packet
{
  using ProtoBuf;
  using System;

  [Serializable, ProtoContract(Name="CSTroopRefitCancel")]
  public class CSTroopRefitCancel : IExtensible
  {
    private uint _Idx;
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    /// <summary>
    /// Field 1 with the varint wire type gives tag byte 8.
    /// </summary>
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
