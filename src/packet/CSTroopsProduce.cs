/*
 * Message with three required unsigned varints, FactoryIndex, TankID and Count, at tags 1 to 3,
 * serialized by protobuf-net with unknown fields preserved in the extension object.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace packet
{
    [Serializable]
    [ProtoContract(Name = "CSTroopsProduce")]
    public class CSTroopsProduce : IExtensible
    {
        private uint _FactoryIndex;
        private uint _TankID;
        private uint _Count;
        private IExtension extensionObject;

        public CSTroopsProduce()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired = true, Name = "FactoryIndex", DataFormat = DataFormat.TwosComplement)]
        public uint FactoryIndex
        {
            get { return _FactoryIndex; }
            set { _FactoryIndex = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = "TankID", DataFormat = DataFormat.TwosComplement)]
        public uint TankID
        {
            get { return _TankID; }
            set { _TankID = value; }
        }

        /// <summary>
        /// Count is a uint, so negative amounts cannot be expressed; FactoryIndex 1, TankID 20 and
        /// Count 150 encode as 08 01 10 14 18 96 01.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = "Count", DataFormat = DataFormat.TwosComplement)]
        public uint Count
        {
            get { return _Count; }
            set { _Count = value; }
        }
    }
}
