/*
 * Message holding a list of Troop entries, each with required unsigned Pos, ID and Count.
 * protobuf-net writes each entry as its own length-delimited submessage under tag 1. On reading,
 * it appends to the existing list, so the property needs no setter. An empty list adds nothing to
 * the output.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace packet
{
    [Serializable]
    [ProtoContract(Name = "CSSetTroopDefense")]
    public class CSSetTroopDefense : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Readonly and never null; callers fill it with Add instead of replacing it.
        /// </summary>
        private readonly List<CSSetTroopDefense.Troop> _Troops = new List<CSSetTroopDefense.Troop>();

        public CSSetTroopDefense()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [ProtoMember(1, Name = "Troops", DataFormat = DataFormat.Default)]
        public List<CSSetTroopDefense.Troop> Troops
        {
            get { return _Troops; }
        }

        /// <summary>
        /// Troop's tag numbers apply only inside the submessage, so its tag 1 does not clash with
        /// the outer Troops tag.
        /// </summary>
        [Serializable]
        [ProtoContract(Name = "Troop")]
        public class Troop : IExtensible
        {
            private uint _Pos;
            private uint _ID;
            private uint _Count;
            private IExtension extensionObject;

            public Troop()
            {
            }

            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }

            /// <summary>
            /// One Troop with Pos 1, ID 4 and Count 10 becomes 0A 06 08 01 10 04 18 0A inside the
            /// outer message.
            /// </summary>
            [ProtoMember(1, IsRequired = true, Name = "Pos", DataFormat = DataFormat.TwosComplement)]
            public uint Pos
            {
                get { return _Pos; }
                set { _Pos = value; }
            }

            [ProtoMember(2, IsRequired = true, Name = "ID", DataFormat = DataFormat.TwosComplement)]
            public uint ID
            {
                get { return _ID; }
                set { _ID = value; }
            }

            [ProtoMember(3, IsRequired = true, Name = "Count", DataFormat = DataFormat.TwosComplement)]
            public uint Count
            {
                get { return _Count; }
                set { _Count = value; }
            }
        }
    }
}
