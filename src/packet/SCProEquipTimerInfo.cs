/*
 * Message holding a repeated list of PBProEquipInfo records at tag 1; protobuf-net writes one
 * length-delimited entry per record and appends into the existing list when reading.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace packet
{
    [Serializable]
    [ProtoContract(Name = "SCProEquipTimerInfo")]
    public class SCProEquipTimerInfo : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Readonly and never null; an empty list writes nothing, so the message then has no bytes.
        /// </summary>
        private readonly List<PBProEquipInfo> _ProQueue = new List<PBProEquipInfo>();

        public SCProEquipTimerInfo()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [ProtoMember(1, Name = "ProQueue", DataFormat = DataFormat.Default)]
        public List<PBProEquipInfo> ProQueue
        {
            get { return _ProQueue; }
        }
    }
}
