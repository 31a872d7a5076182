/*
 * The CSGetCheckpointList protobuf-net contract carries one unsigned value, Index, as field 1, and
 * stores any fields it does not map in a lazily created extension object.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;
using System.ComponentModel;

namespace packet {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGetCheckpointList")]
  public class CSGetCheckpointList : pb::IExtensible {
    
    private uint _Index;
    /// <summary>
    /// IsRequired makes protobuf-net emit Index even when it is 0, so 0 still costs two bytes: tag
    /// 0x08 then 0x00.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Index {
      get { return _Index; }
      set { _Index = value; }
    }
    private pb::IExtension extensionObject;
    /// <summary>
    /// protobuf-net calls this to store unknown fields, and the holder is built only when
    /// createIfMissing is true.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

#pragma warning restore 1591, 0612, 3021
#endregion
