/*
 * Message carrying three required unsigned varints, ID, ItemID and Count, at tags 1 to 3,
 * serialized by protobuf-net; all three are written even when they are 0.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace packet
{
    [Serializable]
    [ProtoContract(Name = "CSScieneUpQuickenByItem")]
    public class CSScieneUpQuickenByItem : IExtensible
    {
        private uint _ID;
        private uint _ItemID;
        private uint _Count;
        private IExtension extensionObject;

        public CSScieneUpQuickenByItem()
        {
        }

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

        [ProtoMember(2, IsRequired = true, Name = "ItemID", DataFormat = DataFormat.TwosComplement)]
        public uint ItemID
        {
            get { return _ItemID; }
            set { _ItemID = value; }
        }

        /// <summary>
        /// With ID 2, ItemID 7 and Count 1 the message encodes as 08 02 10 07 18 01, where each tag
        /// byte is the field number shifted left three bits.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = "Count", DataFormat = DataFormat.TwosComplement)]
        public uint Count
        {
            get { return _Count; }
            set { _Count = value; }
        }
    }
}
