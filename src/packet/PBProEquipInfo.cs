/*
 * Record of six required fields at tags 1 to 6: Idx, Cnt and ProIdx as unsigned varints, AllTime
 * and SurplusTime as signed 64-bit varints, and State as a PBProEquipState. SCProEquipTimerInfo
 * carries a list of these records. SCProEquipBack repeats most of the same fields beside an error
 * code.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace packet
{
    [Serializable]
    [ProtoContract(Name = "PBProEquipInfo")]
    public class PBProEquipInfo : IExtensible
    {
        private uint _Idx;
        private uint _Cnt;
        private uint _ProIdx;
        private long _AllTime;
        private long _SurplusTime;
        private PBProEquipState _State;
        private IExtension extensionObject;

        public PBProEquipInfo()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired = true, Name = "Idx", DataFormat = DataFormat.TwosComplement)]
        public uint Idx
        {
            get { return _Idx; }
            set { _Idx = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = "Cnt", DataFormat = DataFormat.TwosComplement)]
        public uint Cnt
        {
            get { return _Cnt; }
            set { _Cnt = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = "ProIdx", DataFormat = DataFormat.TwosComplement)]
        public uint ProIdx
        {
            get { return _ProIdx; }
            set { _ProIdx = value; }
        }

        /// <summary>
        /// TwosComplement means a plain varint, not zigzag, so a negative time such as -1 takes ten
        /// bytes while 60 takes one, encoding as 20 3C.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = "AllTime", DataFormat = DataFormat.TwosComplement)]
        public long AllTime
        {
            get { return _AllTime; }
            set { _AllTime = value; }
        }

        /// <summary>
        /// SurplusTime uses the same encoding, and both times are sent even when they are 0.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = "SurplusTime", DataFormat = DataFormat.TwosComplement)]
        public long SurplusTime
        {
            get { return _SurplusTime; }
            set { _SurplusTime = value; }
        }

        [ProtoMember(6, IsRequired = true, Name = "State", DataFormat = DataFormat.TwosComplement)]
        public PBProEquipState State
        {
            get { return _State; }
            set { _State = value; }
        }
    }
}
