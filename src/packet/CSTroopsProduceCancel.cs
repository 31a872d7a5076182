/*
 * Message with two required unsigned varints, FactoryIndex at tag 1 and Index at tag 2, written by
 * protobuf-net even when they are 0; fields not declared here survive through the extension
 * object.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace packet
{
    [Serializable]
    [ProtoContract(Name = "CSTroopsProduceCancel")]
    public class CSTroopsProduceCancel : IExtensible
    {
        private uint _FactoryIndex;
        private uint _Index;
        private IExtension extensionObject;

        public CSTroopsProduceCancel()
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

        /// <summary>
        /// FactoryIndex 2 with Index 0 still encodes in full, as 08 02 10 00.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "Index", DataFormat = DataFormat.TwosComplement)]
        public uint Index
        {
            get { return _Index; }
            set { _Index = value; }
        }
    }
}
