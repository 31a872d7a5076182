/*
 * Message with no declared fields; on its own it serializes to an empty payload, apart from any
 * unknown fields held in the extension object.
 */
using System;
using ProtoBuf;

namespace packet
{
    [Serializable]
    [ProtoContract(Name = "CSSkillReset")]
    public class CSSkillReset : IExtensible
    {
        private IExtension extensionObject;

        public CSSkillReset()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
