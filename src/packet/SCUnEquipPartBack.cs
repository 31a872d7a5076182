/*
 * Pairs an unsigned UID at field 1 with a result Code at field 2, taken from the nested
 * three-member ErrorCode enum, in a protobuf-net message.
 */
namespace packet
{
  using ProtoBuf;
  using System;

  [Serializable, ProtoContract(Name="SCUnEquipPartBack")]
  public class SCUnEquipPartBack : IExtensible
  {
    /// <summary>
    /// Starts at Success, the enum's zero value, so an instance that is never set reads as
    /// successful.
    /// </summary>
    private SCUnEquipPartBack.ErrorCode _Code;
    private uint _UID;
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    [ProtoMember(2, IsRequired=true, Name="Code", DataFormat=DataFormat.TwosComplement)]
    public SCUnEquipPartBack.ErrorCode Code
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

    [ProtoMember(1, IsRequired=true, Name="UID", DataFormat=DataFormat.TwosComplement)]
    public uint UID
    {
      get
      {
        return this._UID;
      }
      set
      {
        this._UID = value;
      }
    }

    /// <summary>
    /// Success is 0, DataErr 1 and StateErr 2. Here StateErr follows DataErr, the reverse of
    /// SCTroopRefQuickenByItemBack.
    /// </summary>
    [ProtoContract(Name="ErrorCode")]
    public enum ErrorCode
    {
      [ProtoEnum(Name="Success", Value=0)]
      Success,
      [ProtoEnum(Name="DataErr", Value=1)]
      DataErr,
      [ProtoEnum(Name="StateErr", Value=2)]
      StateErr
    }
  }
}
