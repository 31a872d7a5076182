/*
 * Message with one required unsigned field, Idx, written by protobuf-net as varint tag 1;
 * unrecognized incoming fields are kept through the extension object.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace packet
{
    [Serializable]
    [ProtoContract(Name = "CSProEquipCancel")]
    public class CSProEquipCancel : IExtensible
    {
        private uint _Idx;
        private IExtension extensionObject;

        public CSProEquipCancel()
        {
        }

        /// <summary>
        /// protobuf-net creates the extension store only when createIfMissing is true, so a message
        /// with no unknown fields carries none.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired = true, Name = "Idx", DataFormat = DataFormat.TwosComplement)]
        public uint Idx
        {
            get { return _Idx; }
            set { _Idx = value; }
        }
    }
}
