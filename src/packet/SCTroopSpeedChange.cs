/*
 * Carries one required float, Speed, at protobuf tag 1.
 */
using System;
using ProtoBuf;

namespace packet
{
  [global::ProtoBuf.ProtoContract(Name = @"SCTroopSpeedChange")]
  [Serializable]
  public class SCTroopSpeedChange : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// Sent as a 4-byte fixed32 IEEE value. For example, a speed of 1.5 is written as the bytes 00
    /// 00 C0 3F after the tag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Speed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float Speed
    {
      get { return _Speed; }
      set { _Speed = value; }
    }


    private float _Speed = default(float);
    private global::ProtoBuf.IExtension extensionObject;
  
    public SCTroopSpeedChange() {}
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
}
