/*
 * Message carrying one required unsigned UID at protobuf-net tag 1, plus an extension store for
 * fields this class does not declare.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace packet
{
    [Serializable]
    [ProtoContract(Name = "CSUnEquipPart")]
    public class CSUnEquipPart : IExtensible
    {
        private uint _UID;
        private IExtension extensionObject;

        public CSUnEquipPart()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// UID 0 is sent as 08 00 rather than omitted, because the field is required.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "UID", DataFormat = DataFormat.TwosComplement)]
        public uint UID
        {
            get { return _UID; }
            set { _UID = value; }
        }
    }
}
