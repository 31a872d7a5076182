/*
 * Message carrying one required unsigned Step as protobuf-net varint field 1; fields not declared
 * here pass through the extension object.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace packet
{
    [Serializable]
    [ProtoContract(Name = "CSSetNewbieStep")]
    public class CSSetNewbieStep : IExtensible
    {
        private uint _Step;
        private IExtension extensionObject;

        public CSSetNewbieStep()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// Step 0 is still written, as 08 00, because the field is required.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "Step", DataFormat = DataFormat.TwosComplement)]
        public uint Step
        {
            get { return _Step; }
            set { _Step = value; }
        }
    }
}
