/*
 * SCGetSelfCheckpointRankBack carries one required unsigned Rank in field 1 and keeps any unknown
 * fields in its extension object.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;
using System.ComponentModel;

namespace packet {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGetSelfCheckpointRankBack")]
  public class SCGetSelfCheckpointRankBack : pb::IExtensible {
    
    private uint _Rank;
    /// <summary>
    /// Rank is required, so a Rank of 0 is still written, as the two bytes 0x08 0x00.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Rank {
      get { return _Rank; }
      set { _Rank = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

#pragma warning restore 1591, 0612, 3021
#endregion
