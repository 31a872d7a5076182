/*
 * SCGetFightListBack mirrors SCGetCheckpointListBack field for field, except that its RankInfo
 * carries Fight instead of Score in field 3. Because the field number and type match, the two
 * RankInfo layouts are identical on the wire and differ only in the property name. Entries are
 * read into the get-only List in wire order.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace packet {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGetFightListBack")]
  public class SCGetFightListBack : pb::IExtensible {
    
    private readonly global::System.Collections.Generic.List<packet.SCGetFightListBack.RankInfo> _List = new global::System.Collections.Generic.List<packet.SCGetFightListBack.RankInfo>();
    /// <summary>
    /// An empty List is written as no bytes at all, and a reader then sees an empty, non-null list.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"List", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<packet.SCGetFightListBack.RankInfo> List {
      get { return _List; }
    }
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RankInfo")]
    public class RankInfo : pb::IExtensible {
      
      private byte[] _Name;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public byte[] Name {
        get { return _Name; }
        set { _Name = value; }
      }
      private uint _Lvl;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Lvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint Lvl {
        get { return _Lvl; }
        set { _Lvl = value; }
      }
      private ulong _Fight;
      /// <summary>
      /// Fight is a required ulong varint, so 0 is still written, as tag 0x18 then 0x00.
      /// </summary>
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public ulong Fight {
        get { return _Fight; }
        set { _Fight = value; }
      }
      private pb::IExtension extensionObject;
      pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
        { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

#pragma warning restore 1591, 0612, 3021
#endregion
