/*
 * A protobuf-net message holding a required Idx at field 1 and a result Code at field 2, with
 * outcomes taken from its own nested ErrorCode enum.
 */
namespace packet
{
  using ProtoBuf;
  using System;

  [Serializable, ProtoContract(Name="SCTroopRefitQuickenBack")]
  public class SCTroopRefitQuickenBack : IExtensible
  {
    private uint _Idx;
    /// <summary>
    /// Holds Success, the zero member, until it is set.
    /// </summary>
    private SCTroopRefitQuickenBack.ErrorCode _Code;
    private IExtension extensionObject;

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

    [ProtoMember(2, IsRequired=true, Name="Code", DataFormat=DataFormat.TwosComplement)]
    public SCTroopRefitQuickenBack.ErrorCode Code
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

    /// <summary>
    /// Four outcomes, numbered 0 to 3. Each message declares its own ErrorCode, so the same name
    /// maps to different numbers: DataErr is 3 here but 1 in SCTroopRefitCancelBack.
    /// </summary>
    [ProtoContract(Name="ErrorCode")]
    public enum ErrorCode
    {
      [ProtoEnum(Name="Success", Value=0)]
      Success,
      [ProtoEnum(Name="GoldNotEnough", Value=1)]
      GoldNotEnough,
      [ProtoEnum(Name="StateErr", Value=2)]
      StateErr,
      [ProtoEnum(Name="DataErr", Value=3)]
      DataErr
    }
  }
}
