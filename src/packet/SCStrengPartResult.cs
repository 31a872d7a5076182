/*
 * Carries three required fields: a success flag at tag 1, a UID at tag 2 and a StrengLvl at tag 3.
 * The UID and StrengLvl are unsigned varints.
 */
using System;
using ProtoBuf;

namespace packet
{
  [global::ProtoBuf.ProtoContract(Name = @"SCStrengPartResult")]
  [Serializable]
  public class SCStrengPartResult : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// DataFormat.Default writes a bool as a varint 0 or 1. Because the field is required, false is
    /// still sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"IsSuccess", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool IsSuccess
    {
      get { return _IsSuccess; }
      set { _IsSuccess = value; }
    }

    /// <summary>
    /// Unsigned varint: for example, a UID of 300 encodes as the two bytes 0xAC 0x02 after the tag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"UID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint UID
    {
      get { return _UID; }
      set { _UID = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"StrengLvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint StrengLvl
    {
      get { return _StrengLvl; }
      set { _StrengLvl = value; }
    }

    /// <summary>
    /// Unlike the other fields this has no explicit initializer, but a bool field still starts as
    /// false.
    /// </summary>
    private bool _IsSuccess;
    private uint _UID = default(uint);
    private uint _StrengLvl = default(uint);
    private global::ProtoBuf.IExtension extensionObject;
  
    public SCStrengPartResult() {}
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
}
