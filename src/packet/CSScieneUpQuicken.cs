/*
 * Message holding one required unsigned ID at protobuf-net tag 1, alongside an extension store for
 * fields this class does not declare.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace packet
{
    [Serializable]
    [ProtoContract(Name = "CSScieneUpQuicken")]
    public class CSScieneUpQuicken : IExtensible
    {
        private uint _ID;
        private IExtension extensionObject;

        public CSScieneUpQuicken()
        {
        }

        /// <summary>
        /// The store is created lazily, only when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired = true, Name = "ID", DataFormat = DataFormat.TwosComplement)]
        public uint ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
    }
}
