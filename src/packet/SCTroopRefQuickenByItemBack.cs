/*
 * Carries an Index, a result Code from the nested ErrorCode enum and a signed SurplusTime as a
 * protobuf-net message with fields 2, 3 and 4. No member uses field number 1.
 */
namespace packet
{
  using ProtoBuf;
  using System;

  [Serializable, ProtoContract(Name="SCTroopRefQuickenByItemBack")]
  public class SCTroopRefQuickenByItemBack : IExtensible
  {
    private uint _Index;
    private SCTroopRefQuickenByItemBack.ErrorCode _Code;
    /// <summary>
    /// A signed 64-bit value encoded as a twos-complement varint. Any negative value takes ten
    /// bytes, while small positive values take one or two.
    /// </summary>
    private long _SurplusTime;
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    [ProtoMember(2, IsRequired=true, Name="Index", DataFormat=DataFormat.TwosComplement)]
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

    [ProtoMember(3, IsRequired=true, Name="Code", DataFormat=DataFormat.TwosComplement)]
    public SCTroopRefQuickenByItemBack.ErrorCode Code
    {
      get
      {
        return this._Code;
      }
      set
      {
        this._Code = value;
      }
    }

    [ProtoMember(4, IsRequired=true, Name="SurplusTime", DataFormat=DataFormat.TwosComplement)]
    public long SurplusTime
    {
      get
      {
        return this._SurplusTime;
      }
      set
      {
        this._SurplusTime = value;
      }
    }

    /// <summary>
    /// Five results with explicit wire values 0 to 4. Success is 0 and is therefore also the value
    /// of a fresh instance.
    /// </summary>
    [ProtoContract(Name="ErrorCode")]
    public enum ErrorCode
    {
      [ProtoEnum(Name="Success", Value=0)]
      Success,
      [ProtoEnum(Name="StateErr", Value=1)]
      StateErr,
      [ProtoEnum(Name="DataErr", Value=2)]
      DataErr,
      [ProtoEnum(Name="ItemCntErr", Value=3)]
      ItemCntErr,
      [ProtoEnum(Name="ItemTypeErr", Value=4)]
      ItemTypeErr
    }
  }
}
