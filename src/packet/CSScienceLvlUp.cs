/*
 * Message with a single required unsigned ID at protobuf-net tag 1; unknown fields read in are
 * kept in the extension object and written out again.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace packet
{
    [Serializable]
    [ProtoContract(Name = "CSScienceLvlUp")]
    public class CSScienceLvlUp : IExtensible
    {
        private uint _ID;
        private IExtension extensionObject;

        public CSScienceLvlUp()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// ID 5 encodes as the two bytes 08 05.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "ID", DataFormat = DataFormat.TwosComplement)]
        public uint ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
    }
}
