/*
 * Four protobuf-net contracts. CSBatDecPart and CSBatDecPiece each carry only a Types value at tag
 * 1. SCBatDecPartBack and SCBatDecPieceBack pair a Types value at tag 1 with a PBBatDecCode at tag
 * 2. The classes hold values only; any link between the messages is made by the code that sends
 * and reads them.
 */
using System;
using ProtoBuf;

namespace packet
{
#region Messages
    [Serializable, ProtoContract(Name = @"CSBatDecPart")]
    public partial class CSBatDecPart : IExtensible
    {
        private uint _Types;
        /// <summary>
        /// The only field, and required, so even a zero Types costs two bytes on the wire: tag byte
        /// 0x08, then 0x00.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"Types", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Types
        {
            get { return _Types; }
            set { _Types = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    [Serializable, ProtoContract(Name = @"SCBatDecPartBack")]
    public partial class SCBatDecPartBack : IExtensible
    {
        private uint _Types;
        [ProtoMember(1, IsRequired = true, Name = @"Types", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Types
        {
            get { return _Types; }
            set { _Types = value; }
        }
        private PBBatDecCode _Code;
        /// <summary>
        /// Required, so Code is written even when it holds its zero value; it is encoded as a
        /// varint at tag 2.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"Code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PBBatDecCode Code
        {
            get { return _Code; }
            set { _Code = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    [Serializable, ProtoContract(Name = @"CSBatDecPiece")]
    public partial class CSBatDecPiece : IExtensible
    {
        /// <summary>
        /// Same single-field layout as CSBatDecPart, so the bytes of one decode as the other; only
        /// the declared type tells them apart.
        /// </summary>
        private uint _Types;
        [ProtoMember(1, IsRequired = true, Name = @"Types", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Types
        {
            get { return _Types; }
            set { _Types = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    [Serializable, ProtoContract(Name = @"SCBatDecPieceBack")]
    public partial class SCBatDecPieceBack : IExtensible
    {
        /// <summary>
        /// Same layout as SCBatDecPartBack, so the two are interchangeable on the wire.
        /// </summary>
        private uint _Types;
        [ProtoMember(1, IsRequired = true, Name = @"Types", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Types
        {
            get { return _Types; }
            set { _Types = value; }
        }
        private PBBatDecCode _Code;
        [ProtoMember(2, IsRequired = true, Name = @"Code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PBBatDecCode Code
        {
            get { return _Code; }
            set { _Code = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

#endregion

}
