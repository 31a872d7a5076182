/*
 * Pairs a required Idx at field 1 with a result Code at field 2, using the nested two-value
 * ErrorCode enum, for protobuf-net serialization.
 */
namespace packet
{
  using ProtoBuf;
  using System;

  [Serializable, ProtoContract(Name="SCTroopRefitCancelBack")]
  public class SCTroopRefitCancelBack : IExtensible
  {
    private uint _Idx;
    /// <summary>
    /// Defaults to Success because that member is the enum's zero.
    /// </summary>
    private SCTroopRefitCancelBack.ErrorCode _Code;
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
    public SCTroopRefitCancelBack.ErrorCode Code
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
    /// Only Success (0) and DataErr (1) are defined for this message; the numbers are local to this
    /// nested enum.
    /// </summary>
    [ProtoContract(Name="ErrorCode")]
    public enum ErrorCode
    {
      [ProtoEnum(Name="Success", Value=0)]
      Success,
      [ProtoEnum(Name="DataErr", Value=1)]
      DataErr
    }
  }
}
