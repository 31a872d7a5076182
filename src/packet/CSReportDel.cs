/*
 * Message holding one unsigned Index as required varint field 1 for protobuf-net, plus an
 * extension store for unknown fields.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace packet
{
    [Serializable]
    [ProtoContract(Name = "CSReportDel")]
    public class CSReportDel : IExtensible
    {
        private uint _Index;
        private IExtension extensionObject;

        public CSReportDel()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// Because the field is required, Index 0 is still sent as 08 00 rather than omitted.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "Index", DataFormat = DataFormat.TwosComplement)]
        public uint Index
        {
            get { return _Index; }
            set { _Index = value; }
        }
    }
}
