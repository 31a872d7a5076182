/*
 * Protobuf-net contracts for activity data. SCActivitiesInfo carries a list of SCActivitiesState
 * entries, each holding an ID, an AtyState, a sub-state and two opaque byte arrays.
 * SCActivitiesSubState carries an ID and a sub-state. The two message classes hold an ID, MsgID
 * and Info. None of the classes has logic; the serializer reads the ProtoMember tag numbers, so
 * those numbers define the wire format, not the property names or order.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace packet
{
#region Messages
    [Serializable, ProtoContract(Name = @"SCActivitiesInfo")]
    public partial class SCActivitiesInfo : IExtensible
    {
        /// <summary>
        /// Created once and exposed without a setter, so protobuf-net adds each decoded entry to
        /// this list; decoding into an instance that already has entries appends rather than
        /// replaces.
        /// </summary>
        private readonly List<global::packet.SCActivitiesState> _Atys = new List<global::packet.SCActivitiesState>();
        /// <summary>
        /// Repeated field, so there is no IsRequired: an empty list writes nothing for tag 1, and a
        /// message without tag 1 decodes to an empty list, never null.
        /// </summary>
        [ProtoMember(1, Name = @"Atys", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<global::packet.SCActivitiesState> Atys
        {
            get { return _Atys; }
        }

        /// <summary>
        /// Holds fields whose tags this class does not declare, so they are written back on
        /// re-encode; GetExtensionObject creates it only when createIfMissing is true. Every class
        /// below repeats this pair.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"SCActivitiesState")]
    public partial class SCActivitiesState : IExtensible
    {
        private uint _ID;
        /// <summary>
        /// IsRequired makes protobuf-net write the tag even when ID is 0; TwosComplement on a uint
        /// is a plain varint, so 100 takes one byte and 300 takes two.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// AtyState.StateBegin is 0, so a new instance reports StateBegin until State is set or
        /// decoded.
        /// </summary>
        private global::packet.SCActivitiesState.AtyState _State;
        [ProtoMember(2, IsRequired = true, Name = @"State", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::packet.SCActivitiesState.AtyState State
        {
            get { return _State; }
            set { _State = value; }
        }
        private uint _SubState;
        [ProtoMember(3, IsRequired = true, Name = @"SubState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint SubState
        {
            get { return _SubState; }
            set { _SubState = value; }
        }
        /// <summary>
        /// The setter stores the caller's array reference, so later changes to that array show up
        /// in the message; the class never parses these bytes.
        /// </summary>
        private byte[] _DateSlot;
        [ProtoMember(4, IsRequired = true, Name = @"DateSlot", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] DateSlot
        {
            get { return _DateSlot; }
            set { _DateSlot = value; }
        }
        private byte[] _TimeSlot;
        [ProtoMember(5, IsRequired = true, Name = @"TimeSlot", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] TimeSlot
        {
            get { return _TimeSlot; }
            set { _TimeSlot = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        [ProtoContract(Name = @"AtyState")]
        public enum AtyState
        {

            [ProtoEnum(Name = @"StateBegin", Value = 0)]
            StateBegin = 0,
            [ProtoEnum(Name = @"StateEnd", Value = 1)]
            StateEnd = 1
        }

    }

    [Serializable, ProtoContract(Name = @"SCActivitiesSubState")]
    public partial class SCActivitiesSubState : IExtensible
    {
        /// <summary>
        /// Uses the same ID and SubState values as SCActivitiesState, but SubState sits at tag 2
        /// here instead of tag 3, so the two layouts are not interchangeable.
        /// </summary>
        private uint _ID;
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private uint _SubState;
        [ProtoMember(2, IsRequired = true, Name = @"SubState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint SubState
        {
            get { return _SubState; }
            set { _SubState = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    [Serializable, ProtoContract(Name = @"SCActivityMessage")]
    public partial class SCActivityMessage : IExtensible
    {
        /// <summary>
        /// Same tags and types as CSActivityMessage, so bytes written from either class decode as
        /// the other; Info is kept as raw bytes.
        /// </summary>
        private uint _ID;
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private uint _MsgID;
        [ProtoMember(2, IsRequired = true, Name = @"MsgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint MsgID
        {
            get { return _MsgID; }
            set { _MsgID = value; }
        }
        private byte[] _Info;
        [ProtoMember(3, IsRequired = true, Name = @"Info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] Info
        {
            get { return _Info; }
            set { _Info = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    [Serializable, ProtoContract(Name = @"CSActivityMessage")]
    public partial class CSActivityMessage : IExtensible
    {
        private uint _ID;
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private uint _MsgID;
        [ProtoMember(2, IsRequired = true, Name = @"MsgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint MsgID
        {
            get { return _MsgID; }
            set { _MsgID = value; }
        }
        private byte[] _Info;
        [ProtoMember(3, IsRequired = true, Name = @"Info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] Info
        {
            get { return _Info; }
            set { _Info = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
#endregion

}
