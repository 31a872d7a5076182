/*
 * Message carrying one unsigned Index as required protobuf-net field 1; fields not declared here
 * are preserved through the extension object.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace packet
{
    [Serializable]
    [ProtoContract(Name = "CSResBuildRemove")]
    public class CSResBuildRemove : IExtensible
    {
        private uint _Index;
        private IExtension extensionObject;

        public CSResBuildRemove()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// Changing tag 1 breaks compatibility with peers that still read Index from it.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "Index", DataFormat = DataFormat.TwosComplement)]
        public uint Index
        {
            get { return _Index; }
            set { _Index = value; }
        }
    }
}
