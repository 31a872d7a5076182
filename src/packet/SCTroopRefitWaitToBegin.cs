/*
 * A protobuf-net message holding a required unsigned Idx at field 1 and a signed long AllTime at
 * field 2.
 */
namespace packet
{
  using ProtoBuf;
  using System;

  [Serializable, ProtoContract(Name="SCTroopRefitWaitToBegin")]
  public class SCTroopRefitWaitToBegin : IExtensible
  {
    private long _AllTime;
    private uint _Idx;
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    /// <summary>
    /// Field 2 with the varint wire type gives tag byte 16. A value of 3600 then takes two more
    /// bytes, and any negative value takes ten.
    /// </summary>
    [ProtoMember(2, IsRequired=true, Name="AllTime", DataFormat=DataFormat.TwosComplement)]
    public long AllTime
    {
      get
      {
        return this._AllTime;
      }
      set
      {
        this._AllTime = value;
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
  }
}
