/*
 * A protobuf-net message with three required fields: Days at field 1, CanSigin at 2 and AllDays at
 * 3.
 */
namespace packet
{
  using ProtoBuf;
  using System;

  [Serializable, ProtoContract(Name="SCRoleSigninInfo")]
  public class SCRoleSigninInfo : IExtensible
  {
    private uint _AllDays;
    private bool _CanSigin;
    private uint _Days;
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    /// <summary>
    /// AllDays is declared first but sits at field 3; the field number, not the declaration order,
    /// places it.
    /// </summary>
    [ProtoMember(3, IsRequired=true, Name="AllDays", DataFormat=DataFormat.TwosComplement)]
    public uint AllDays
    {
      get
      {
        return this._AllDays;
      }
      set
      {
        this._AllDays = value;
      }
    }

    /// <summary>
    /// A bool in the default format is sent as a varint 0 or 1 after tag byte 16. Being required,
    /// false is written too.
    /// </summary>
    [ProtoMember(2, IsRequired=true, Name="CanSigin", DataFormat=DataFormat.Default)]
    public bool CanSigin
    {
      get
      {
        return this._CanSigin;
      }
      set
      {
        this._CanSigin = value;
      }
    }

    [ProtoMember(1, IsRequired=true, Name="Days", DataFormat=DataFormat.TwosComplement)]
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
  }
}
