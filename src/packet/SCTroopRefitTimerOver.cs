/*
 * Carries one required unsigned Index at protobuf tag 1, written as a varint.
 */
using System;
using ProtoBuf;

namespace packet
{
  [global::ProtoBuf.ProtoContract(Name = @"SCTroopRefitTimerOver")]
  [Serializable]
  public class SCTroopRefitTimerOver : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// Required, so an Index of 0 is still written rather than left out.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Index
    {
      get { return _Index; }
      set { _Index = value; }
    }


    private uint _Index = default(uint);
    private global::ProtoBuf.IExtension extensionObject;
  
    public SCTroopRefitTimerOver() {}
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
}
