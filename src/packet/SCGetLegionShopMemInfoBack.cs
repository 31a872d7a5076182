/*
 * A server reply holding a required ErrorCode, a uint Donation, a repeated uint list called Buys,
 * and a long JoinTime, in tags 1 to 4. The backing fields are declared together at the top and the
 * properties follow, but the tag numbers alone decide the wire order. Buys is created at
 * construction and filled by appending during deserialization.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace packet {
  [global::ProtoBuf.ProtoContract(Name=@"SCGetLegionShopMemInfoBack")]
  [global::System.Serializable]
  public partial class SCGetLegionShopMemInfoBack : global::ProtoBuf.IExtensible {
    private packet.SCGetLegionShopMemInfoBack.ErrorCode _Code;
    private uint _Donation;
    /// <summary>
    /// The list is readonly, so Buys is not null, and any values already in it remain when data is
    /// deserialized into the same instance.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _Buys = new global::System.Collections.Generic.List<uint>();
    private long _JoinTime;

    [global::ProtoBuf.ProtoContract(Name = "ErrorCode")]
    public enum ErrorCode
    {

      [global::ProtoBuf.ProtoEnum(Name = "Success", Value = 0)]
      Success = 0,

      [global::ProtoBuf.ProtoEnum(Name = "DataErr", Value = 1)]
      DataErr = 1
    }
  
    /// <summary>
    /// Code is a required varint under key 0x08.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public packet.SCGetLegionShopMemInfoBack.ErrorCode Code {
      get { return _Code; }
      set { _Code = value; }
    }
    /// <summary>
    /// Donation is written under key 0x10. Because it is required, 0 is still sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Donation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Donation {
      get { return _Donation; }
      set { _Donation = value; }
    }
    /// <summary>
    /// The list is not packed, so each value carries its own key. For example, Buys [3, 300]
    /// encodes as 0x18 0x03 0x18 0xAC 0x02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"Buys", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> Buys {
      get { return _Buys; }
    }

    /// <summary>
    /// JoinTime is a signed long written as a plain varint under key 0x20, so a negative value
    /// takes 10 bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"JoinTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long JoinTime {
      get { return _JoinTime; }
      set { _JoinTime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
