/*
 * A protobuf-net message carrying a single required unsigned VipExp at field 1.
 */
namespace packet
{
  using ProtoBuf;
  using System;

  [Serializable, ProtoContract(Name="SCVipExpChange")]
  public class SCVipExpChange : IExtensible
  {
    /// <summary>
    /// Holds only unrecognized wire fields and does not affect VipExp's field number.
    /// </summary>
    private IExtension extensionObject;
    private uint _VipExp;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    [ProtoMember(1, IsRequired=true, Name="VipExp", DataFormat=DataFormat.TwosComplement)]
    public uint VipExp
    {
      get
      {
        return this._VipExp;
      }
      set
      {
        this._VipExp = value;
      }
    }
  }
}
