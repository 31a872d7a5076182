/*
 * Holds two required unsigned values for protobuf-net to serialize: ID as field 1 and Count as
 * field 2.
 */
namespace packet
{
  using ProtoBuf;
  using System;

  [Serializable, ProtoContract(Name="CSTroopRefit")]
  public class CSTroopRefit : IExtensible
  {
    private uint _Count;
    private uint _ID;
    private IExtension extensionObject;

    /// <summary>
    /// Keeps unrecognized wire fields and creates the holder lazily on request.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    /// <summary>
    /// Because Count is required, a value of 0 is still sent: one tag byte (16) plus one value
    /// byte.
    /// </summary>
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
  }
}
