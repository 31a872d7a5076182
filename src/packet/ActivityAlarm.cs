/*
 * Protobuf-net contracts for alarm data. SCAlarmInfo describes one alarm by index, a name as
 * bytes, X/Y and a seconds value, and SCRoleAlarmsInfo bundles any number of them. SCAlarmEnd and
 * SCAlarmTimeUpdate refer to an alarm only through AlarmIdx, so matching them to an earlier
 * SCAlarmInfo is left to the code that reads them.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace packet
{
#region Messages
    [Serializable, ProtoContract(Name = @"SCAlarmInfo")]
    public partial class SCAlarmInfo : IExtensible
    {
        private uint _AlarmIdx;
        /// <summary>
        /// Required, so an AlarmIdx of 0 is still written (tag byte plus a zero byte).
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"AlarmIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint AlarmIdx
        {
            get { return _AlarmIdx; }
            set { _AlarmIdx = value; }
        }
        /// <summary>
        /// The name is raw bytes; no text encoding is applied here, so the reader chooses how to
        /// turn it into a string.
        /// </summary>
        private byte[] _AtkerName;
        [ProtoMember(2, IsRequired = true, Name = @"AtkerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] AtkerName
        {
            get { return _AtkerName; }
            set { _AtkerName = value; }
        }
        private uint _X;
        /// <summary>
        /// X and Y are unsigned and cannot hold negative coordinates; a uint varint takes at most
        /// five bytes.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"X", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint X
        {
            get { return _X; }
            set { _X = value; }
        }
        private uint _Y;
        [ProtoMember(4, IsRequired = true, Name = @"Y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Y
        {
            get { return _Y; }
            set { _Y = value; }
        }
        private long _Seconds;
        /// <summary>
        /// TwosComplement on a long writes any negative value as a ten-byte varint, while small
        /// non-negative values stay short.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = @"Seconds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long Seconds
        {
            get { return _Seconds; }
            set { _Seconds = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    [Serializable, ProtoContract(Name = @"SCRoleAlarmsInfo")]
    public partial class SCRoleAlarmsInfo : IExtensible
    {
        /// <summary>
        /// Repeated; decoding appends to this list, and an empty list writes nothing for tag 1.
        /// </summary>
        private readonly List<global::packet.SCAlarmInfo> _Alarms = new List<global::packet.SCAlarmInfo>();
        [ProtoMember(1, Name = @"Alarms", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<global::packet.SCAlarmInfo> Alarms
        {
            get { return _Alarms; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    [Serializable, ProtoContract(Name = @"SCAlarmEnd")]
    public partial class SCAlarmEnd : IExtensible
    {
        private uint _AlarmIdx;
        [ProtoMember(1, IsRequired = true, Name = @"AlarmIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint AlarmIdx
        {
            get { return _AlarmIdx; }
            set { _AlarmIdx = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    [Serializable, ProtoContract(Name = @"SCAlarmTimeUpdate")]
    public partial class SCAlarmTimeUpdate : IExtensible
    {
        private uint _AlarmIdx;
        /// <summary>
        /// Same tag 1 and type as in SCAlarmInfo and SCAlarmEnd, so one index value links all three
        /// messages.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"AlarmIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint AlarmIdx
        {
            get { return _AlarmIdx; }
            set { _AlarmIdx = value; }
        }
        private long _SurplusTime;
        /// <summary>
        /// Signed, so a negative value is possible and is encoded at the full ten bytes, as for
        /// Seconds.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"SurplusTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long SurplusTime
        {
            get { return _SurplusTime; }
            set { _SurplusTime = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

#endregion

}
