/*
 * A protobuf-net message with no fields of its own; unrecognized fields read from the wire are
 * kept in extensionObject.
 */
namespace packet
{
  using ProtoBuf;
  using System;

  [Serializable, ProtoContract(Name="CSDailySignin")]
  public class CSDailySignin : IExtensible
  {
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
  }
}
