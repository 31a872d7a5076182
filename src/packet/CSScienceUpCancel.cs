/*
 * Message with one required unsigned ID at varint tag 1; its bytes have the same layout as
 * CSScienceLvlUp and CSScieneUpQuicken, so the bytes alone do not tell these messages apart.
 */
using System;
using ProtoBuf;

namespace packet
{
    [Serializable]
    [ProtoContract(Name = "CSScienceUpCancel")]
    public class CSScienceUpCancel : IExtensible
    {
        private uint _ID;
        private IExtension extensionObject;

        public CSScienceUpCancel()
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
    }
}
