/*
 * Message with no fields of its own; it serializes to zero bytes unless unknown fields were read
 * into its extension object.
 */
using System;
using ProtoBuf;

namespace packet
{
    [Serializable]
    [ProtoContract(Name = "CSReportClear")]
    public class CSReportClear : IExtensible
    {
        private IExtension extensionObject;

        public CSReportClear()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
