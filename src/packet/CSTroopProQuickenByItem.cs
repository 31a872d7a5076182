/*
 * Message carrying three required unsigned varints, Index, ItemID and Count, at tags 1 to 3; its
 * layout matches CSScieneUpQuickenByItem except for the name of the first field, so the bytes
 * alone do not tell the two apart.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace packet
{
    [Serializable]
    [ProtoContract(Name = "CSTroopProQuickenByItem")]
    public class CSTroopProQuickenByItem : IExtensible
    {
        private uint _Index;
        private uint _ItemID;
        private uint _Count;
        private IExtension extensionObject;

        public CSTroopProQuickenByItem()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired = true, Name = "Index", DataFormat = DataFormat.TwosComplement)]
        public uint Index
        {
            get { return _Index; }
            set { _Index = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = "ItemID", DataFormat = DataFormat.TwosComplement)]
        public uint ItemID
        {
            get { return _ItemID; }
            set { _ItemID = value; }
        }

        /// <summary>
        /// Index 0, ItemID 9 and Count 2 encode as 08 00 10 09 18 02, with the zero included
        /// because every field is required.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = "Count", DataFormat = DataFormat.TwosComplement)]
        public uint Count
        {
            get { return _Count; }
            set { _Count = value; }
        }
    }
}
