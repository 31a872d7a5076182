/*
 * A protobuf-net message pairing a result Code with an unsigned Days count. Code uses the nested
 * ErrorCode enum, whose ProtoEnum values set the numbers sent on the wire.
 */
namespace packet
{
  using ProtoBuf;
  using System;

  [Serializable, ProtoContract(Name="SCDailySigninBack")]
  public class SCDailySigninBack : IExtensible
  {
    /// <summary>
    /// Starts as Success, the enum's zero value, so an instance never given a Code reports success.
    /// </summary>
    private SCDailySigninBack.ErrorCode _Code;
    private uint _Days;
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    [ProtoMember(1, IsRequired=true, Name="Code", DataFormat=DataFormat.TwosComplement)]
    public SCDailySigninBack.ErrorCode Code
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

    [ProtoMember(2, IsRequired=true, Name="Days", DataFormat=DataFormat.TwosComplement)]
    public uint Days
    {
      get
      {
        return this._Days;
      }
      set
      {
        this._Days = value;
      }
    }

    /// <summary>
    /// Wire values 0 and 1 are given explicitly; renumbering the members would change what is sent
    /// and read.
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
