/*
 * Carries one required unsigned 64-bit value, Storehouse, as protobuf tag 1.
 */
using System;
using ProtoBuf;

namespace packet
{
  [global::ProtoBuf.ProtoContract(Name = @"SCStorehouseChange")]
  [Serializable]
  public class SCStorehouseChange : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// TwosComplement makes this a plain varint: any value from 0 to 127 takes one byte, and
    /// ulong.MaxValue takes ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Storehouse", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong Storehouse
    {
      get { return _Storehouse; }
      set { _Storehouse = value; }
    }


    private ulong _Storehouse = default(ulong);
    private global::ProtoBuf.IExtension extensionObject;
  
    public SCStorehouseChange() {}
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
}
