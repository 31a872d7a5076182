/*
 * A protobuf-net message carrying a single required unsigned VipLvl at field 1.
 */
namespace packet
{
  using ProtoBuf;
  using System;

  [Serializable, ProtoContract(Name="SCVipChange")]
  public class SCVipChange : IExtensible
  {
    /// <summary>
    /// Holds only unrecognized wire fields; it is not itself a message field, despite being
    /// declared first.
    /// </summary>
    private IExtension extensionObject;
    private uint _VipLvl;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    [ProtoMember(1, IsRequired=true, Name="VipLvl", DataFormat=DataFormat.TwosComplement)]
    public uint VipLvl
    {
      get
      {
        return this._VipLvl;
      }
      set
      {
        this._VipLvl = value;
      }
    }
  }
}
