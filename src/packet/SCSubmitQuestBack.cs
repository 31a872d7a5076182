/*
 * SCSubmitQuestBack pairs an unsigned ID in field 1 with an ErrorCode in field 2, and both are
 * required, so a Success result still puts both fields on the wire.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;
using System.ComponentModel;

namespace packet {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCSubmitQuestBack")]
  public class SCSubmitQuestBack : pb::IExtensible {
    
    private uint _ID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint ID {
      get { return _ID; }
      set { _ID = value; }
    }
    private packet.SCSubmitQuestBack.ErrorCode _Code;
    /// <summary>
    /// The enum travels as its number, so Success writes 0x10 0x00 and DataErr writes 0x10 0x01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public packet.SCSubmitQuestBack.ErrorCode Code {
      get { return _Code; }
      set { _Code = value; }
    }
    /// <summary>
    /// ErrorCode has two members, Success 0 and DataErr 1, and a new instance starts at Success
    /// because that is the zero value.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ErrorCode")]
    public enum ErrorCode {
      
      [global::ProtoBuf.ProtoEnum(Name=@"Success", Value=0)]
      Success = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"DataErr", Value=1)]
      DataErr = 1
    }
  
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

#pragma warning restore 1591, 0612, 3021
#endregion
