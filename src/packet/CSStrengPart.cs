/*
 * Message carrying two required unsigned varints, UID at tag 1 and ItemCount at tag 2;
 * protobuf-net always writes both and keeps unknown incoming fields in the extension object.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace packet
{
    [Serializable]
    [ProtoContract(Name = "CSStrengPart")]
    public class CSStrengPart : IExtensible
    {
        private uint _UID;
        private uint _ItemCount;
        private IExtension extensionObject;

        public CSStrengPart()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired = true, Name = "UID", DataFormat = DataFormat.TwosComplement)]
        public uint UID
        {
            get { return _UID; }
            set { _UID = value; }
        }

        /// <summary>
        /// ItemCount 0 is still written, as 10 00, since the field is required.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "ItemCount", DataFormat = DataFormat.TwosComplement)]
        public uint ItemCount
        {
            get { return _ItemCount; }
            set { _ItemCount = value; }
        }
    }
}
