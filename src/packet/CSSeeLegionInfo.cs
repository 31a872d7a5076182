/*
 * Message with one required 64-bit unsigned ID at protobuf-net tag 1, kept alongside an extension
 * store for unknown fields.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace packet
{
    [Serializable]
    [ProtoContract(Name = "CSSeeLegionInfo")]
    public class CSSeeLegionInfo : IExtensible
    {
        private ulong _ID;
        private IExtension extensionObject;

        public CSSeeLegionInfo()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// As a varint, a ulong ID can take up to 10 bytes after the tag.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "ID", DataFormat = DataFormat.TwosComplement)]
        public ulong ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
    }
}
