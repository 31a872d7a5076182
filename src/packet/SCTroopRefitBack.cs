/*
 * A protobuf-net message carrying six required fields: ID, Count, AllTime, Index, State and Code
 * at field numbers 1 through 6. Code takes its values from the nested ErrorCode enum, and State is
 * a PBRefitState. All six are encoded as twos-complement varints.
 */
namespace packet
{
  using ProtoBuf;
  using System;

  [Serializable, ProtoContract(Name="SCTroopRefitBack")]
  public class SCTroopRefitBack : IExtensible
  {
    /// <summary>
    /// AllTime is a signed long. A negative value still serializes, but it costs ten bytes as a
    /// twos-complement varint.
    /// </summary>
    private long _AllTime;
    private uint _Count;
    private SCTroopRefitBack.ErrorCode _Code;
    private uint _ID;
    private uint _Index;
    private PBRefitState _State;
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    [ProtoMember(3, IsRequired=true, Name="AllTime", DataFormat=DataFormat.TwosComplement)]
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

    [ProtoMember(2, IsRequired=true, Name="Count", DataFormat=DataFormat.TwosComplement)]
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

    /// <summary>
    /// Code has the highest field number, 6, although it is declared third; a reader matches the
    /// field numbers, not the declaration order.
    /// </summary>
    [ProtoMember(6, IsRequired=true, Name="Code", DataFormat=DataFormat.TwosComplement)]
    public SCTroopRefitBack.ErrorCode Code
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

    [ProtoMember(1, IsRequired=true, Name="ID", DataFormat=DataFormat.TwosComplement)]
    public uint ID
    {
      get
      {
        return this._ID;
      }
      set
      {
        this._ID = value;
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

    [ProtoMember(5, IsRequired=true, Name="State", DataFormat=DataFormat.TwosComplement)]
    public PBRefitState State
    {
      get
      {
        return this._State;
      }
      set
      {
        this._State = value;
      }
    }

    /// <summary>
    /// Values 0 to 5 are pinned by ProtoEnum. Success, at 0, is what an unset Code reads as;
    /// DataErr is 5 here, unlike in the other messages' enums of the same name.
    /// </summary>
    [ProtoContract(Name="ErrorCode")]
    public enum ErrorCode
    {
      [ProtoEnum(Name="Success", Value=0)]
      Success,
      [ProtoEnum(Name="FactLvlNotEnough", Value=1)]
      FactLvlNotEnough,
      [ProtoEnum(Name="ReqTankNotEnough", Value=2)]
      ReqTankNotEnough,
      [ProtoEnum(Name="ResNotEnough", Value=3)]
      ResNotEnough,
      [ProtoEnum(Name="QueueFull", Value=4)]
      QueueFull,
      [ProtoEnum(Name="DataErr", Value=5)]
      DataErr
    }
  }
}
