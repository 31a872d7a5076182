/*
 * Message pairing a required unsigned ID at tag 1 with a repeated list of Troop submessages at tag
 * 2, where each Troop holds required Pos, ID and Count. protobuf-net writes one length-delimited
 * entry per Troop. When reading, it appends into the existing list, which is why the list has only
 * a getter. This Troop has the same fields as CSSetTroopDefense.Troop but is a separate type.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace packet
{
    [Serializable]
    [ProtoContract(Name = "CSSupplyLine")]
    public class CSSupplyLine : IExtensible
    {
        private uint _ID;
        private IExtension extensionObject;
        /// <summary>
        /// Never null; an empty list is not written at all, so the message then carries only ID.
        /// </summary>
        private readonly List<CSSupplyLine.Troop> _Troops = new List<CSSupplyLine.Troop>();

        public CSSupplyLine()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired = true, Name = "ID", DataFormat = DataFormat.TwosComplement)]
        public uint ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        /// <summary>
        /// ID 3 with one Troop of Pos 1, ID 2 and Count 5 encodes as 08 03 12 06 08 01 10 02 18 05.
        /// </summary>
        [ProtoMember(2, Name = "Troops", DataFormat = DataFormat.Default)]
        public List<CSSupplyLine.Troop> Troops
        {
            get { return _Troops; }
        }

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
