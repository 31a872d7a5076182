/*
 * Carries seven required fields through protobuf-net: CellID, TankID, Count, Index, SurplusTime,
 * ProState and Code at field numbers 1 to 7. Two nested enums supply values, ErrorCode for Code
 * and State for ProState, each with explicit wire numbers. The property order in the class differs
 * from the field numbers; only the numbers decide what a reader matches.
 */
namespace packet
{
  using ProtoBuf;
  using System;

  [Serializable, ProtoContract(Name="SCTroopsProduceBack")]
  public class SCTroopsProduceBack : IExtensible
  {
    private uint _CellID;
    private SCTroopsProduceBack.ErrorCode _Code;
    private uint _Count;
    private uint _Index;
    /// <summary>
    /// Defaults to Doing, the zero member of State, so an instance whose ProState is never set
    /// reports Doing rather than Waiting.
    /// </summary>
    private SCTroopsProduceBack.State _ProState;
    /// <summary>
    /// A signed long sent as a twos-complement varint: 0 takes one byte and -1 takes ten.
    /// </summary>
    private long _SurplusTime;
    private uint _TankID;
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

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

    /// <summary>
    /// Code is field 7, the highest here, although it is declared second.
    /// </summary>
    [ProtoMember(7, IsRequired=true, Name="Code", DataFormat=DataFormat.TwosComplement)]
    public SCTroopsProduceBack.ErrorCode Code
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

    [ProtoMember(3, IsRequired=true, Name="Count", DataFormat=DataFormat.TwosComplement)]
    public uint Count
    {
      get
      {
        return this._Count;
      }
      set
      {
        this._Count = value;
      }
    }

    [ProtoMember(4, IsRequired=true, Name="Index", DataFormat=DataFormat.TwosComplement)]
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

    [ProtoMember(6, IsRequired=true, Name="ProState", DataFormat=DataFormat.TwosComplement)]
    public SCTroopsProduceBack.State ProState
    {
      get
      {
        return this._ProState;
      }
      set
      {
        this._ProState = value;
      }
    }

    [ProtoMember(5, IsRequired=true, Name="SurplusTime", DataFormat=DataFormat.TwosComplement)]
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

    [ProtoMember(2, IsRequired=true, Name="TankID", DataFormat=DataFormat.TwosComplement)]
    public uint TankID
    {
      get
      {
        return this._TankID;
      }
      set
      {
        this._TankID = value;
      }
    }

    /// <summary>
    /// Six outcomes numbered 0 to 5 on the wire. Success, at 0, is also the value of an unset Code.
    /// </summary>
    [ProtoContract(Name="ErrorCode")]
    public enum ErrorCode
    {
      [ProtoEnum(Name="Success", Value=0)]
      Success,
      [ProtoEnum(Name="FactoryIndexErr", Value=1)]
      FactoryIndexErr,
      [ProtoEnum(Name="WaitListFull", Value=2)]
      WaitListFull,
      [ProtoEnum(Name="CountErr", Value=3)]
      CountErr,
      [ProtoEnum(Name="FactoryLvlErr", Value=4)]
      FactoryLvlErr,
      [ProtoEnum(Name="ResNotEnough", Value=5)]
      ResNotEnough
    }

    /// <summary>
    /// Two states, Doing (0) and Waiting (1), sent as varints like the other numeric fields.
    /// </summary>
    [ProtoContract(Name="State")]
    public enum State
    {
      [ProtoEnum(Name="Doing", Value=0)]
      Doing,
      [ProtoEnum(Name="Waiting", Value=1)]
      Waiting
    }
  }
}
