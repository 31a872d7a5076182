/*
 * A server message that pairs a uint ID, in field 1, with a float Rate, in field 2. The ID is sent
 * as a varint and the Rate as a fixed 32-bit value, and unknown fields go to the extension object.
 */
using System;
using ProtoBuf;
namespace packet {
  [global::ProtoBuf.ProtoContract(Name=@"SCBroLegionCpyHpChange")]
  [global::System.Serializable]
  public partial class SCBroLegionCpyHpChange : global::ProtoBuf.IExtensible {
    private uint _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint ID {
      get { return _ID; }
      set { _ID = value; }
    }
    private float _Rate;
    /// <summary>
    /// FixedSize gives Rate wire type 5, so it always takes key 0x15 plus 4 little-endian bytes,
    /// whatever its value. For example, 0.5f encodes as 0x15 0x00 0x00 0x00 0x3F.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Rate", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float Rate {
      get { return _Rate; }
      set { _Rate = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
