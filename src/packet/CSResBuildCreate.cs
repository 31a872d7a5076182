/*
 * Message with a required BuidingID at tag 1 and an optional Pos at tag 2, both unsigned varints
 * serialized by protobuf-net.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace packet
{
    [Serializable]
    [ProtoContract(Name = "CSResBuildCreate")]
    public class CSResBuildCreate : IExtensible
    {
        private uint _BuidingID;
        private uint _Pos;
        private IExtension extensionObject;

        public CSResBuildCreate()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired = true, Name = "BuidingID", DataFormat = DataFormat.TwosComplement)]
        public uint BuidingID
        {
            get { return _BuidingID; }
            set { _BuidingID = value; }
        }

        /// <summary>
        /// Optional with a default of 0, so protobuf-net leaves Pos out when it is 0, and a reader
        /// that finds no field 2 gets 0; Pos 3 is sent as 10 03.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "Pos", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(0L)]
        public uint Pos
        {
            get { return _Pos; }
            set { _Pos = value; }
        }
    }
}
