/*
 * Message with two unsigned varint fields, ProIdx at tag 1 and Cnt at tag 2, serialized by
 * protobuf-net; any fields it does not declare are held in extensionObject and written back out.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace packet
{
    [Serializable]
    [ProtoContract(Name = "CSProEquip")]
    public class CSProEquip : IExtensible
    {
        private uint _ProIdx;
        private uint _Cnt;
        private IExtension extensionObject;

        public CSProEquip()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// Required, so a value of 0 is still written; ProIdx 1 with Cnt 300 encodes as 08 01 10 AC
        /// 02.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "ProIdx", DataFormat = DataFormat.TwosComplement)]
        public uint ProIdx
        {
            get { return _ProIdx; }
            set { _ProIdx = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = "Cnt", DataFormat = DataFormat.TwosComplement)]
        public uint Cnt
        {
            get { return _Cnt; }
            set { _Cnt = value; }
        }
    }
}
