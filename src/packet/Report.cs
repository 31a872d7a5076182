/*
 * Protobuf-net contracts for reports and battle records. PBReportBase is a summary with an index,
 * a type, a sender as bytes, a time string and a read flag; PBItemData and PBTroopInfo are small
 * ID/Count records. SCBattleReport nests a whole tree: two Member records, each with Troop
 * entries, then Round entries whose Action entries list their Targer hits. One decode call builds
 * the full tree, creating nested objects and filling lists in stream order. Every level implements
 * IExtensible, so unknown tags are kept at the depth where they occur.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace packet
{
#region Messages
    [Serializable, ProtoContract(Name = @"PBReportBase")]
    public partial class PBReportBase : IExtensible
    {
        private uint _Index;
        /// <summary>
        /// Required varint, written even when Index is 0.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"Index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Index
        {
            get { return _Index; }
            set { _Index = value; }
        }
        private PBReportType _ReportType;
        [ProtoMember(2, IsRequired = true, Name = @"ReportType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PBReportType ReportType
        {
            get { return _ReportType; }
            set { _ReportType = value; }
        }
        private byte[] _From;
        /// <summary>
        /// From is raw bytes while Time is a string; protobuf-net encodes strings as UTF-8, so Time
        /// comes back as text and From needs decoding by the reader.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"From", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] From
        {
            get { return _From; }
            set { _From = value; }
        }
        private string _Time;
        /// <summary>
        /// Time is text, not a numeric timestamp; any parsing is left to the reader.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"Time", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Time
        {
            get { return _Time; }
            set { _Time = value; }
        }
        private bool _Readed;
        /// <summary>
        /// A bool is a varint 0 or 1; because it is required, false still costs two bytes: tag byte
        /// 0x28, then 0x00.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = @"Readed", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool Readed
        {
            get { return _Readed; }
            set { _Readed = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    [Serializable, ProtoContract(Name = @"PBItemData")]
    public partial class PBItemData : IExtensible
    {
        private uint _ID;
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private uint _Count;
        /// <summary>
        /// Count is unsigned, so a negative quantity cannot be represented.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"Count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Count
        {
            get { return _Count; }
            set { _Count = value; }
        }
        private uint _Type;
        /// <summary>
        /// Declared as uint, not ItemType, so any number decodes without being checked against the
        /// enum; compare it with (uint)ItemType.Item, which is 1, or (uint)ItemType.Tank, which is
        /// 2.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// Members start at 1, so the default Type of 0 matches no named member.
        /// </summary>
        [ProtoContract(Name = @"ItemType")]
        public enum ItemType
        {

            [ProtoEnum(Name = @"Item", Value = 1)]
            Item = 1,
            [ProtoEnum(Name = @"Tank", Value = 2)]
            Tank = 2
        }

    }

    [Serializable, ProtoContract(Name = @"PBTroopInfo")]
    public partial class PBTroopInfo : IExtensible
    {
        /// <summary>
        /// Pos, ID and Count use tags 1 to 3, as in SCBattleReport.Member.Troop; a Troop decoded as
        /// PBTroopInfo keeps its Blood (tag 4) in the extension object.
        /// </summary>
        private uint _Pos;
        [ProtoMember(1, IsRequired = true, Name = @"Pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Pos
        {
            get { return _Pos; }
            set { _Pos = value; }
        }
        private uint _ID;
        [ProtoMember(2, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private uint _Count;
        [ProtoMember(3, IsRequired = true, Name = @"Count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Count
        {
            get { return _Count; }
            set { _Count = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    [Serializable, ProtoContract(Name = @"SCBattleReport")]
    public partial class SCBattleReport : IExtensible
    {
        private global::packet.SCBattleReport.Member _Attacker;
        /// <summary>
        /// Attacker and Defenser are length-prefixed sub-messages at tags 1 and 2; protobuf-net
        /// creates the Member instances while decoding, so on a new SCBattleReport both stay null
        /// until they are set or decoded.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"Attacker", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::packet.SCBattleReport.Member Attacker
        {
            get { return _Attacker; }
            set { _Attacker = value; }
        }
        private global::packet.SCBattleReport.Member _Defenser;
        [ProtoMember(2, IsRequired = true, Name = @"Defenser", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::packet.SCBattleReport.Member Defenser
        {
            get { return _Defenser; }
            set { _Defenser = value; }
        }
        private uint _Scene;
        /// <summary>
        /// Required varint; 0 is still written.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"Scene", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Scene
        {
            get { return _Scene; }
            set { _Scene = value; }
        }
        private readonly List<global::packet.SCBattleReport.Round> _Rounds = new List<global::packet.SCBattleReport.Round>();
        /// <summary>
        /// Rounds uses tag 5 and tag 4 is not declared here, so any tag 4 in the input goes into
        /// the extension object instead of being dropped.
        /// </summary>
        [ProtoMember(5, Name = @"Rounds", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<global::packet.SCBattleReport.Round> Rounds
        {
            get { return _Rounds; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        [Serializable, ProtoContract(Name = @"Member")]
        public partial class Member : IExtensible
        {
            private ulong _ID;
            /// <summary>
            /// A 64-bit unsigned varint, so IDs above 4294967295 fit, at up to ten bytes; Troop.ID
            /// is only 32 bits.
            /// </summary>
            [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public ulong ID
            {
                get { return _ID; }
                set { _ID = value; }
            }
            private byte[] _Name;
            /// <summary>
            /// Raw bytes, like the other name fields; no text decoding happens here.
            /// </summary>
            [ProtoMember(2, IsRequired = true, Name = @"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public byte[] Name
            {
                get { return _Name; }
                set { _Name = value; }
            }
            private uint _Level;
            [ProtoMember(3, IsRequired = true, Name = @"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint Level
            {
                get { return _Level; }
                set { _Level = value; }
            }
            /// <summary>
            /// Repeated; entries are appended in the order they appear in the stream, so list order
            /// follows the sender's order.
            /// </summary>
            private readonly List<global::packet.SCBattleReport.Member.Troop> _Troops = new List<global::packet.SCBattleReport.Member.Troop>();
            [ProtoMember(4, Name = @"Troops", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public List<global::packet.SCBattleReport.Member.Troop> Troops
            {
                get { return _Troops; }
            }
        
            private ulong _Fight;
            /// <summary>
            /// Unsigned 64-bit and required: 0 still costs two bytes, and values near
            /// ulong.MaxValue need ten.
            /// </summary>
            [ProtoMember(5, IsRequired = true, Name = @"Fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public ulong Fight
            {
                get { return _Fight; }
                set { _Fight = value; }
            }
            private uint _Head;
            /// <summary>
            /// Head is a required uint; the class attaches no meaning to its value.
            /// </summary>
            [ProtoMember(6, IsRequired = true, Name = @"Head", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint Head
            {
                get { return _Head; }
                set { _Head = value; }
            }

            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

            [Serializable, ProtoContract(Name = @"Troop")]
            public partial class Troop : IExtensible
            {
                private uint _Pos;
                [ProtoMember(1, IsRequired = true, Name = @"Pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
                public uint Pos
                {
                    get { return _Pos; }
                    set { _Pos = value; }
                }
                private uint _ID;
                [ProtoMember(2, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
                public uint ID
                {
                    get { return _ID; }
                    set { _ID = value; }
                }
                private uint _Count;
                [ProtoMember(3, IsRequired = true, Name = @"Count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
                public uint Count
                {
                    get { return _Count; }
                    set { _Count = value; }
                }
                private float _Blood;
                /// <summary>
                /// FixedSize float, so Blood always takes exactly four bytes after its tag byte
                /// 0x25, whatever its value.
                /// </summary>
                [ProtoMember(4, IsRequired = true, Name = @"Blood", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
                public float Blood
                {
                    get { return _Blood; }
                    set { _Blood = value; }
                }

                private IExtension extensionObject;
                IExtension IExtensible.GetExtensionObject(bool createIfMissing)
                { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

            }

        }

        [Serializable, ProtoContract(Name = @"Round")]
        public partial class Round : IExtensible
        {
            private uint _RoundIndex;
            /// <summary>
            /// The round number travels with the round, so a reader can use it rather than rely on
            /// the round's position in Rounds.
            /// </summary>
            [ProtoMember(1, IsRequired = true, Name = @"RoundIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint RoundIndex
            {
                get { return _RoundIndex; }
                set { _RoundIndex = value; }
            }
            private readonly List<global::packet.SCBattleReport.Round.Action> _Actions = new List<global::packet.SCBattleReport.Round.Action>();
            /// <summary>
            /// Actions of this round, appended in stream order; an empty list writes nothing.
            /// </summary>
            [ProtoMember(2, Name = @"Actions", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public List<global::packet.SCBattleReport.Round.Action> Actions
            {
                get { return _Actions; }
            }

            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

            [Serializable, ProtoContract(Name = @"Action")]
            public partial class Action : IExtensible
            {
                private ulong _ID;
                /// <summary>
                /// Declared as ulong like Member.ID, so a Member ID can be stored here unchanged;
                /// Pos is a uint like Troop.Pos.
                /// </summary>
                [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
                public ulong ID
                {
                    get { return _ID; }
                    set { _ID = value; }
                }
                private uint _Pos;
                [ProtoMember(2, IsRequired = true, Name = @"Pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
                public uint Pos
                {
                    get { return _Pos; }
                    set { _Pos = value; }
                }
                private readonly List<global::packet.SCBattleReport.Round.Action.Targer> _Targers = new List<global::packet.SCBattleReport.Round.Action.Targer>();
                /// <summary>
                /// Every target hit by one action; an empty list is valid and writes nothing for
                /// tag 3.
                /// </summary>
                [ProtoMember(3, Name = @"Targers", DataFormat = global::ProtoBuf.DataFormat.Default)]
                public List<global::packet.SCBattleReport.Round.Action.Targer> Targers
                {
                    get { return _Targers; }
                }
            
                private IExtension extensionObject;
                IExtension IExtensible.GetExtensionObject(bool createIfMissing)
                { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

                [Serializable, ProtoContract(Name = @"Targer")]
                public partial class Targer : IExtensible
                {
                    private uint _Position;
                    [ProtoMember(1, IsRequired = true, Name = @"Position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
                    public uint Position
                    {
                        get { return _Position; }
                        set { _Position = value; }
                    }
                    private uint _Hurt;
                    /// <summary>
                    /// Hurt is unsigned, so this message cannot carry a negative damage value.
                    /// </summary>
                    [ProtoMember(2, IsRequired = true, Name = @"Hurt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
                    public uint Hurt
                    {
                        get { return _Hurt; }
                        set { _Hurt = value; }
                    }
                    private uint _Type;
                    /// <summary>
                    /// A uint rather than HurtType, so any value decodes without an enum lookup,
                    /// including OR-combinations of the HurtType bits; test one bit with (Type
                    /// &amp; (uint)HurtType.Crit) != 0.
                    /// </summary>
                    [ProtoMember(3, IsRequired = true, Name = @"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
                    public uint Type
                    {
                        get { return _Type; }
                        set { _Type = value; }
                    }
                    private uint _SurplusCount;
                    [ProtoMember(4, IsRequired = true, Name = @"SurplusCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
                    public uint SurplusCount
                    {
                        get { return _SurplusCount; }
                        set { _SurplusCount = value; }
                    }
                    private float _SurplusBlood;
                    /// <summary>
                    /// FixedSize four-byte float, like Troop.Blood.
                    /// </summary>
                    [ProtoMember(5, IsRequired = true, Name = @"SurplusBlood", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
                    public float SurplusBlood
                    {
                        get { return _SurplusBlood; }
                        set { _SurplusBlood = value; }
                    }

                    private IExtension extensionObject;
                    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
                    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

                }

            }

        }

        /// <summary>
        /// Each value is a distinct power of two, so any OR of them gives a unique number: Miss |
        /// Crit is 4 + 8 = 12, and Crit | Destroy is 8 + 1024 = 1032. There is no member for 0 and
        /// no Flags attribute, so ToString on a combined value prints the plain number.
        /// </summary>
        [ProtoContract(Name = @"HurtType")]
        public enum HurtType
        {

            [ProtoEnum(Name = @"Restraint", Value = 1)]
            Restraint = 1,
            [ProtoEnum(Name = @"Restrained", Value = 2)]
            Restrained = 2,
            [ProtoEnum(Name = @"Miss", Value = 4)]
            Miss = 4,
            [ProtoEnum(Name = @"Crit", Value = 8)]
            Crit = 8,
            [ProtoEnum(Name = @"Destroy", Value = 1024)]
            Destroy = 1024
        }

    }

#endregion

}
