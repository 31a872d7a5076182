/*
 * Message with one required unsigned SkillID at protobuf-net tag 1, plus an extension store that
 * keeps unrecognized fields.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace packet
{
    [Serializable]
    [ProtoContract(Name = "CSSkillUp")]
    public class CSSkillUp : IExtensible
    {
        private uint _SkillID;
        private IExtension extensionObject;

        public CSSkillUp()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// SkillID 1000 encodes as 08 E8 07; because the field is required, it is sent even when it
        /// is 0.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "SkillID", DataFormat = DataFormat.TwosComplement)]
        public uint SkillID
        {
            get { return _SkillID; }
            set { _SkillID = value; }
        }
    }
}
