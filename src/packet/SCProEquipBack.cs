/*
 * Message with a required ErrorCode at tag 1, followed by required Idx, ProIdx and Cnt unsigned
 * varints, a signed 64-bit SurplusTime and a PBProEquipState State at tags 2 to 6. The fields
 * mirror PBProEquipInfo, but AllTime is absent and Idx and Cnt sit at different tags, so neither
 * message can be read as the other. All six fields are written even when they are 0.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace packet
{
    [Serializable]
    [ProtoContract(Name = "SCProEquipBack")]
    public class SCProEquipBack : IExtensible
    {
        private SCProEquipBack.ErrorCode _Code;
        private uint _Idx;
        private uint _ProIdx;
        private uint _Cnt;
        private long _SurplusTime;
        private PBProEquipState _State;
        private IExtension extensionObject;

        public SCProEquipBack()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// Because Code is required, Success, which is 0, is still sent as 08 00.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "Code", DataFormat = DataFormat.TwosComplement)]
        public SCProEquipBack.ErrorCode Code
        {
            get { return _Code; }
            set { _Code = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = "Idx", DataFormat = DataFormat.TwosComplement)]
        public uint Idx
        {
            get { return _Idx; }
            set { _Idx = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = "ProIdx", DataFormat = DataFormat.TwosComplement)]
        public uint ProIdx
        {
            get { return _ProIdx; }
            set { _ProIdx = value; }
        }

        [ProtoMember(4, IsRequired = true, Name = "Cnt", DataFormat = DataFormat.TwosComplement)]
        public uint Cnt
        {
            get { return _Cnt; }
            set { _Cnt = value; }
        }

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

        /// <summary>
        /// ProEnum fixes each member's value, and the number rather than the name goes on the wire,
        /// so renumbering a member changes how existing peers read it; Success is 0, which is also
        /// the value a new instance holds before Code is set.
        /// </summary>
        [ProtoContract(Name = "ErrorCode")]
        public enum ErrorCode
        {
            [ProtoEnum(Name = "Success", Value = 0)]
            Success = 0,
            [ProtoEnum(Name = "DataErr", Value = 1)]
            DataErr = 1,
            [ProtoEnum(Name = "ResErr", Value = 2)]
            ResErr = 2,
            [ProtoEnum(Name = "ItemErr", Value = 3)]
            ItemErr = 3,
            [ProtoEnum(Name = "CntErr", Value = 4)]
            CntErr = 4,
            [ProtoEnum(Name = "QueueErr", Value = 5)]
            QueueErr = 5,
            [ProtoEnum(Name = "VipErr", Value = 6)]
            VipErr = 6
        }
    }
}
