/*
 * Message with no fields of its own, so its payload is empty except for any unknown fields kept by
 * the extension object.
 */
using System;
using ProtoBuf;

namespace packet
{
    [Serializable]
    [ProtoContract(Name = "CSSupplyLineSweep")]
    public class CSSupplyLineSweep : IExtensible
    {
        private IExtension extensionObject;

        public CSSupplyLineSweep()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
