/*
 * Message holding one required unsigned Index as protobuf-net varint tag 1, with an extension
 * store that preserves unrecognized fields.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace packet
{
    [Serializable]
    [ProtoContract(Name = "CSTroopProQuicken")]
    public class CSTroopProQuicken : IExtensible
    {
        private uint _Index;
        private IExtension extensionObject;

        public CSTroopProQuicken()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// Index 300 is written as 08 AC 02, the value taking two varint bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "Index", DataFormat = DataFormat.TwosComplement)]
        public uint Index
        {
            get { return _Index; }
            set { _Index = value; }
        }
    }
}
