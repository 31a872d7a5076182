/*
 * Message with two required unsigned coordinates, X at tag 1 and Y at tag 2, serialized as varints
 * by protobuf-net.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace packet
{
    [Serializable]
    [ProtoContract(Name = "CSSpy")]
    public class CSSpy : IExtensible
    {
        private uint _X;
        private uint _Y;
        private IExtension extensionObject;

        public CSSpy()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired = true, Name = "X", DataFormat = DataFormat.TwosComplement)]
        public uint X
        {
            get { return _X; }
            set { _X = value; }
        }

        /// <summary>
        /// Being unsigned, X and Y cannot hold negative values; X 10 with Y 20 encodes as 08 0A 10
        /// 14.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "Y", DataFormat = DataFormat.TwosComplement)]
        public uint Y
        {
            get { return _Y; }
            set { _Y = value; }
        }
    }
}
