/*
 * Carries a required byte array Text at field 1, a repeated list of unsigned ActIDs at field 2 and
 * a required bool IsShow at field 3, for protobuf-net.
 */
namespace packet
{
  using ProtoBuf;
  using System;
  using System.Collections.Generic;

  [Serializable, ProtoContract(Name="SCWelcome")]
  public class SCWelcome : IExtensible
  {
    /// <summary>
    /// Created once and exposed without a setter, so protobuf-net fills this list in place. Reading
    /// into an existing instance appends to it rather than replacing it.
    /// </summary>
    private readonly List<uint> _ActIDs = new List<uint>();
    private bool _IsShow;
    private byte[] _Text;
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    /// <summary>
    /// Neither required nor packed: each id gets its own tag, and an empty list writes nothing.
    /// </summary>
    [ProtoMember(2, Name="ActIDs", DataFormat=DataFormat.TwosComplement)]
    public List<uint> ActIDs
    {
      get
      {
        return this._ActIDs;
      }
    }

    [ProtoMember(3, IsRequired=true, Name="IsShow", DataFormat=DataFormat.Default)]
    public bool IsShow
    {
      get
      {
        return this._IsShow;
      }
      set
      {
        this._IsShow = value;
      }
    }

    /// <summary>
    /// Sent as length-delimited bytes.
    /// </summary>
    [ProtoMember(1, IsRequired=true, Name="Text", DataFormat=DataFormat.Default)]
    public byte[] Text
    {
      get
      {
        return this._Text;
      }
      set
      {
        this._Text = value;
      }
    }
  }
}
