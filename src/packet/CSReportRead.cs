/*
 * Message holding one unsigned Index, written by protobuf-net as required varint field 1, with
 * unknown incoming fields kept in the extension object.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace packet
{
    [Serializable]
    [ProtoContract(Name = "CSReportRead")]
    public class CSReportRead : IExtensible
    {
        private uint _Index;
        private IExtension extensionObject;

        public CSReportRead()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// Index 128 needs two varint bytes, giving 08 80 01 on the wire.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "Index", DataFormat = DataFormat.TwosComplement)]
        public uint Index
        {
            get { return _Index; }
            set { _Index = value; }
        }
    }
}
