/*
 * Carries three required fields through protobuf-net: CellID at 1, Index at 2, and a result Code
 * at 3 drawn from the nested ErrorCode enum.
 */
namespace packet
{
  using ProtoBuf;
  using System;

  [Serializable, ProtoContract(Name="SCTroopsProdeceCancelBack")]
  public class SCTroopsProdeceCancelBack : IExtensible
  {
    private uint _CellID;
    /// <summary>
    /// A fresh instance holds Success, the zero member, until Code is set.
    /// </summary>
    private SCTroopsProdeceCancelBack.ErrorCode _Code;
    private uint _Index;
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    /// <summary>
    /// Declared as field 1 and always written because it is required, even when zero.
    /// </summary>
    [ProtoMember(1, IsRequired=true, Name="CellID", DataFormat=DataFormat.TwosComplement)]
    public uint CellID
    {
      get
      {
        return this._CellID;
      }
      set
      {
        this._CellID = value;
      }
    }

    [ProtoMember(3, IsRequired=true, Name="Code", DataFormat=DataFormat.TwosComplement)]
    public SCTroopsProdeceCancelBack.ErrorCode Code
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

    /// <summary>
    /// FactoryIndexErr is 1 and DataErr is 2 here. These numbers are local to this enum, so the
    /// same names elsewhere need not carry the same values.
    /// </summary>
    [ProtoContract(Name="ErrorCode")]
    public enum ErrorCode
    {
      [ProtoEnum(Name="Success", Value=0)]
      Success,
      [ProtoEnum(Name="FactoryIndexErr", Value=1)]
      FactoryIndexErr,
      [ProtoEnum(Name="DataErr", Value=2)]
      DataErr
    }
  }
}
