/*
 * Holds protobuf-net message contracts for legion membership, settings, donations, level and
 * experience broadcasts, attacks with troop lists and shop purchases; each class is a plain data
 * holder that a ProtoBuf serializer reads and writes by the field numbers on its ProtoMember
 * attributes. The classes carry no logic and share no state: a caller fills the properties and
 * serializes, and the receiver deserializes into a fresh instance made through the parameterless
 * constructor. Each class that has a Code nests its own ErrorCode enum, whose ProtoEnum values fix
 * the numbers that travel. Every class keeps an extension object, so fields it does not declare
 * are kept on read and written back on a later write.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

#pragma warning disable 1591

namespace packet
{
    /// <summary>
    /// Carries a 64-bit ID and a Pos; both are required, so protobuf-net writes them even at
    /// default values, e.g. an ID of 0 still goes out as field 1 with value 0 rather than being
    /// left out.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = @"SCBroMemPostChange")]
    public class SCBroMemPostChange : IExtensible
    {
        /// <summary>
        /// protobuf-net calls this parameterless constructor to create the instance it fills during
        /// deserialization, so the class must keep one.
        /// </summary>
        public SCBroMemPostChange() {}
        
        private ulong _ID;
        /// <summary>
        /// TwosComplement on an unsigned field means a plain varint: 300 is written after tag byte
        /// 0x08 as 0xAC 0x02, low seven bits first with the high bit marking that another byte
        /// follows.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public ulong ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private PBLegionPos _Pos;
        /// <summary>
        /// Readers match members by this number, not by the Name text, so renaming the property
        /// keeps the wire format while changing the number makes old and new senders disagree.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"Pos", DataFormat = DataFormat.TwosComplement)]
        public PBLegionPos Pos
        {
            get { return _Pos; }
            set { _Pos = value; }
        }
        /// <summary>
        /// Stores fields met on the wire that this class does not declare; it stays null until
        /// protobuf-net asks for it with createIfMissing set.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Implemented explicitly, so the store is reachable only through IExtensible;
        /// Extensible.GetExtensionObject creates it into the ref field when asked, and otherwise
        /// returns whatever is there, possibly null.
        /// </summary>
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Declares no fields, so a serialized instance is zero bytes; protobuf payloads name no type,
    /// so the receiver has to learn from outside these bytes which class to deserialize.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = @"CSOutLegion")]
    public class CSOutLegion : IExtensible
    {
        public CSOutLegion() {}
        
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Carries only a result Code, so success and failure are told apart by that one enum value.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = @"SCOutLegionBack")]
    public class SCOutLegionBack : IExtensible
    {
        public SCOutLegionBack() {}
        
        private SCOutLegionBack.ErrorCode _Code;
        /// <summary>
        /// The enum goes out as the varint of its ProtoEnum value; because it is required, Success
        /// (0) is still written instead of being omitted as a default.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"Code", DataFormat = DataFormat.TwosComplement)]
        public SCOutLegionBack.ErrorCode Code
        {
            get { return _Code; }
            set { _Code = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
            
        /// <summary>
        /// Nested, so each ErrorCode named alike in another class is a separate enum with its own
        /// numbering; only the ProtoEnum Value reaches the wire.
        /// </summary>
        [ProtoContract(Name = @"ErrorCode")]
        public enum ErrorCode
        {
            [ProtoEnum(Name = @"Success", Value = 0)]
            Success = 0,
            [ProtoEnum(Name = @"DataErr", Value = 1)]
            DataErr = 1
        }
        
    }
    
    /// <summary>
    /// Empty like CSOutLegion, so the two produce the same zero-byte payload and cannot be told
    /// apart by their bytes alone.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = @"SCLeaveLegion")]
    public class SCLeaveLegion : IExtensible
    {
        public SCLeaveLegion() {}
        
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// All five fields are required, so every serialized instance carries the full set of values,
    /// even where the caller only meant to change one of them.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = @"CSLegionInfoSet")]
    public class CSLegionInfoSet : IExtensible
    {
        public CSLegionInfoSet() {}
        
        /// <summary>
        /// Raw bytes, written length-delimited; any text encoding is up to the code that fills and
        /// reads the array.
        /// </summary>
        private byte[] _Manifesto;
        [ProtoMember(1, IsRequired = true, Name = @"Manifesto", DataFormat = DataFormat.Default)]
        public byte[] Manifesto
        {
            get { return _Manifesto; }
            set { _Manifesto = value; }
        }
        private byte[] _Notice;
        [ProtoMember(2, IsRequired = true, Name = @"Notice", DataFormat = DataFormat.Default)]
        public byte[] Notice
        {
            get { return _Notice; }
            set { _Notice = value; }
        }
        private PBEnterType _EnterType;
        [ProtoMember(3, IsRequired = true, Name = @"EnterType", DataFormat = DataFormat.TwosComplement)]
        public PBEnterType EnterType
        {
            get { return _EnterType; }
            set { _EnterType = value; }
        }
        private uint _NeedLvl;
        [ProtoMember(4, IsRequired = true, Name = @"NeedLvl", DataFormat = DataFormat.TwosComplement)]
        public uint NeedLvl
        {
            get { return _NeedLvl; }
            set { _NeedLvl = value; }
        }
        /// <summary>
        /// Varint size grows with the value: up to 127 takes one byte, up to 16383 two, so a
        /// threshold of 20000 takes three.
        /// </summary>
        private uint _NeedFight;
        [ProtoMember(5, IsRequired = true, Name = @"NeedFight", DataFormat = DataFormat.TwosComplement)]
        public uint NeedFight
        {
            get { return _NeedFight; }
            set { _NeedFight = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Reply with a two-value Code: Success at 0 and DataErr at 1.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = @"SCLegionInfoSetBack")]
    public class SCLegionInfoSetBack : IExtensible
    {
        public SCLegionInfoSetBack() {}
        
        private SCLegionInfoSetBack.ErrorCode _Code;
        [ProtoMember(1, IsRequired = true, Name = @"Code", DataFormat = DataFormat.TwosComplement)]
        public SCLegionInfoSetBack.ErrorCode Code
        {
            get { return _Code; }
            set { _Code = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
            
        [ProtoContract(Name = @"ErrorCode")]
        public enum ErrorCode
        {
            [ProtoEnum(Name = @"Success", Value = 0)]
            Success = 0,
            [ProtoEnum(Name = @"DataErr", Value = 1)]
            DataErr = 1
        }
        
    }
    
    /// <summary>
    /// Fields ScieneID, DonationType and ResType sit at numbers 1 to 3 in that order.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = @"CSScieneDonation")]
    public class CSScieneDonation : IExtensible
    {
        public CSScieneDonation() {}
        
        private uint _ScieneID;
        [ProtoMember(1, IsRequired = true, Name = @"ScieneID", DataFormat = DataFormat.TwosComplement)]
        public uint ScieneID
        {
            get { return _ScieneID; }
            set { _ScieneID = value; }
        }
        private PBDonationType _DonationType;
        [ProtoMember(2, IsRequired = true, Name = @"DonationType", DataFormat = DataFormat.TwosComplement)]
        public PBDonationType DonationType
        {
            get { return _DonationType; }
            set { _DonationType = value; }
        }
        private PBResType _ResType;
        [ProtoMember(3, IsRequired = true, Name = @"ResType", DataFormat = DataFormat.TwosComplement)]
        public PBResType ResType
        {
            get { return _ResType; }
            set { _ResType = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Holds the same two enums as CSScieneDonation but at fields 1 and 2, since there is no
    /// ScieneID, so the two messages cannot stand in for each other on the wire.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = @"CSLevelDonation")]
    public class CSLevelDonation : IExtensible
    {
        public CSLevelDonation() {}
        
        private PBDonationType _DonationType;
        [ProtoMember(1, IsRequired = true, Name = @"DonationType", DataFormat = DataFormat.TwosComplement)]
        public PBDonationType DonationType
        {
            get { return _DonationType; }
            set { _DonationType = value; }
        }
        private PBResType _ResType;
        [ProtoMember(2, IsRequired = true, Name = @"ResType", DataFormat = DataFormat.TwosComplement)]
        public PBResType ResType
        {
            get { return _ResType; }
            set { _ResType = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// All three fields are required, so even a failure such as ResNotEnought still carries ResType
    /// and DonationCnt, holding whatever the sender set, or 0 if untouched.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = @"SCDonationBack")]
    public class SCDonationBack : IExtensible
    {
        public SCDonationBack() {}
        
        private SCDonationBack.ErrorCode _Code;
        [ProtoMember(1, IsRequired = true, Name = @"Code", DataFormat = DataFormat.TwosComplement)]
        public SCDonationBack.ErrorCode Code
        {
            get { return _Code; }
            set { _Code = value; }
        }
        private PBResType _ResType;
        [ProtoMember(2, IsRequired = true, Name = @"ResType", DataFormat = DataFormat.TwosComplement)]
        public PBResType ResType
        {
            get { return _ResType; }
            set { _ResType = value; }
        }
        /// <summary>
        /// Unsigned count; a reader gets 0 when the sender left it unset, since required members
        /// are still written at their default.
        /// </summary>
        private uint _DonationCnt;
        [ProtoMember(3, IsRequired = true, Name = @"DonationCnt", DataFormat = DataFormat.TwosComplement)]
        public uint DonationCnt
        {
            get { return _DonationCnt; }
            set { _DonationCnt = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
            
        /// <summary>
        /// Values run without gaps from Success at 0 to VipErr at 7, and any non-zero Code is one
        /// of the failure cases.
        /// </summary>
        [ProtoContract(Name = @"ErrorCode")]
        public enum ErrorCode
        {
            [ProtoEnum(Name = @"Success", Value = 0)]
            Success = 0,
            [ProtoEnum(Name = @"MaxCnt", Value = 1)]
            MaxCnt = 1,
            [ProtoEnum(Name = @"ResNotEnought", Value = 2)]
            ResNotEnought = 2,
            [ProtoEnum(Name = @"GoldNotEnought", Value = 3)]
            GoldNotEnought = 3,
            [ProtoEnum(Name = @"LegionMaxCnt", Value = 4)]
            LegionMaxCnt = 4,
            [ProtoEnum(Name = @"FullLvl", Value = 5)]
            FullLvl = 5,
            [ProtoEnum(Name = @"DataErr", Value = 6)]
            DataErr = 6,
            [ProtoEnum(Name = @"VipErr", Value = 7)]
            VipErr = 7
        }
        
    }
    
    /// <summary>
    /// Single required uint, so the payload is the tag byte 0x08 followed by the varint, e.g. Lvl
    /// 12 encodes as 0x08 0x0C.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = @"SCBroLegionLvlChange")]
    public class SCBroLegionLvlChange : IExtensible
    {
        public SCBroLegionLvlChange() {}
        
        private uint _Lvl;
        [ProtoMember(1, IsRequired = true, Name = @"Lvl", DataFormat = DataFormat.TwosComplement)]
        public uint Lvl
        {
            get { return _Lvl; }
            set { _Lvl = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Same shape as SCBroLegionLvlChange, so for an equal number the two messages produce
    /// identical bytes.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = @"SCBroLegionExpChange")]
    public class SCBroLegionExpChange : IExtensible
    {
        public SCBroLegionExpChange() {}
        
        private uint _Exp;
        [ProtoMember(1, IsRequired = true, Name = @"Exp", DataFormat = DataFormat.TwosComplement)]
        public uint Exp
        {
            get { return _Exp; }
            set { _Exp = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Pairs a ScieneID with its Lvl; both are required, so a level of 0 is still sent with its ID.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = @"SCBroLScieneLvlChange")]
    public class SCBroLScieneLvlChange : IExtensible
    {
        public SCBroLScieneLvlChange() {}
        
        private uint _ScieneID;
        [ProtoMember(1, IsRequired = true, Name = @"ScieneID", DataFormat = DataFormat.TwosComplement)]
        public uint ScieneID
        {
            get { return _ScieneID; }
            set { _ScieneID = value; }
        }
        private uint _Lvl;
        [ProtoMember(2, IsRequired = true, Name = @"Lvl", DataFormat = DataFormat.TwosComplement)]
        public uint Lvl
        {
            get { return _Lvl; }
            set { _Lvl = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Same field layout as SCBroLScieneLvlChange, with Exp in place of Lvl at field 2.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = @"SCBroLScieneExpChange")]
    public class SCBroLScieneExpChange : IExtensible
    {
        public SCBroLScieneExpChange() {}
        
        private uint _ScieneID;
        [ProtoMember(1, IsRequired = true, Name = @"ScieneID", DataFormat = DataFormat.TwosComplement)]
        public uint ScieneID
        {
            get { return _ScieneID; }
            set { _ScieneID = value; }
        }
        private uint _Exp;
        [ProtoMember(2, IsRequired = true, Name = @"Exp", DataFormat = DataFormat.TwosComplement)]
        public uint Exp
        {
            get { return _Exp; }
            set { _Exp = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// RoleID is 64-bit and Contribute 32-bit; both are plain varints, so a large RoleID can take
    /// up to ten bytes while Contribute takes at most five.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = @"SCBroLegionMemConChange")]
    public class SCBroLegionMemConChange : IExtensible
    {
        public SCBroLegionMemConChange() {}
        
        private ulong _RoleID;
        [ProtoMember(1, IsRequired = true, Name = @"RoleID", DataFormat = DataFormat.TwosComplement)]
        public ulong RoleID
        {
            get { return _RoleID; }
            set { _RoleID = value; }
        }
        private uint _Contribute;
        [ProtoMember(2, IsRequired = true, Name = @"Contribute", DataFormat = DataFormat.TwosComplement)]
        public uint Contribute
        {
            get { return _Contribute; }
            set { _Contribute = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Single required uint, written as field 1 even when the value is 0.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = @"SCBroLegionFundChange")]
    public class SCBroLegionFundChange : IExtensible
    {
        public SCBroLegionFundChange() {}
        
        private uint _Fund;
        [ProtoMember(1, IsRequired = true, Name = @"Fund", DataFormat = DataFormat.TwosComplement)]
        public uint Fund
        {
            get { return _Fund; }
            set { _Fund = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Empty request body; like the other field-less classes it serializes to zero bytes.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = @"CSGetLegionMemsDonation")]
    public class CSGetLegionMemsDonation : IExtensible
    {
        public CSGetLegionMemsDonation() {}
        
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Combines a result Code with a repeated list of entries.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = @"SCGetLegionMemsDonationBack")]
    public class SCGetLegionMemsDonationBack : IExtensible
    {
        public SCGetLegionMemsDonationBack() {}
        
        private SCGetLegionMemsDonationBack.ErrorCode _Code;
        [ProtoMember(1, IsRequired = true, Name = @"Code", DataFormat = DataFormat.TwosComplement)]
        public SCGetLegionMemsDonationBack.ErrorCode Code
        {
            get { return _Code; }
            set { _Code = value; }
        }
        /// <summary>
        /// Readonly and created up front, so List is never null; protobuf-net has no setter to call
        /// and appends each decoded element to this instance, which means merging into an instance
        /// that already holds items adds to them rather than replacing them.
        /// </summary>
        private readonly List<PBMemberDonationInfo> _List = new List<PBMemberDonationInfo>();
        /// <summary>
        /// Not required: an empty list writes nothing, each element goes out as its own field 2
        /// entry, and a reader appends them in the order they arrive.
        /// </summary>
        [ProtoMember(2, Name = @"List", DataFormat = DataFormat.Default)]
        public List<PBMemberDonationInfo> List
        {
            get { return _List; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
            
        [ProtoContract(Name = @"ErrorCode")]
        public enum ErrorCode
        {
            [ProtoEnum(Name = @"Success", Value = 0)]
            Success = 0,
            [ProtoEnum(Name = @"DataErr", Value = 1)]
            DataErr = 1
        }
        
    }
    
    /// <summary>
    /// Single required uint field.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = @"SCBroLegionRankChange")]
    public class SCBroLegionRankChange : IExtensible
    {
        public SCBroLegionRankChange() {}
        
        private uint _Rank;
        [ProtoMember(1, IsRequired = true, Name = @"Rank", DataFormat = DataFormat.TwosComplement)]
        public uint Rank
        {
            get { return _Rank; }
            set { _Rank = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Sends one ID together with any number of nested Troop entries.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = @"CSAtkLegionCpy")]
    public class CSAtkLegionCpy : IExtensible
    {
        public CSAtkLegionCpy() {}
        
        private uint _ID;
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public uint ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// Three troops go out as three separate field 2 entries, each a length-delimited Troop;
        /// with no troops the field is absent and the reader sees an empty list.
        /// </summary>
        private readonly List<CSAtkLegionCpy.Troop> _Troops = new List<CSAtkLegionCpy.Troop>();
        [ProtoMember(2, Name = @"Troops", DataFormat = DataFormat.Default)]
        public List<CSAtkLegionCpy.Troop> Troops
        {
            get { return _Troops; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
            
        /// <summary>
        /// Every field is required, so a Troop with all zeros still encodes as six bytes, 0x08 0x00
        /// 0x10 0x00 0x18 0x00, and inside the outer message that sits after tag 0x12 and length 6.
        /// </summary>
        [System.Serializable]
        [ProtoContract(Name = @"Troop")]
        public class Troop : IExtensible
        {
            public Troop() {}
            
            private uint _Pos;
            [ProtoMember(1, IsRequired = true, Name = @"Pos", DataFormat = DataFormat.TwosComplement)]
            public uint Pos
            {
                get { return _Pos; }
                set { _Pos = value; }
            }
            /// <summary>
            /// Field numbers are scoped per message, so this ID at field 2 of Troop is independent
            /// of the outer message's ID at field 1.
            /// </summary>
            private uint _ID;
            [ProtoMember(2, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
            public uint ID
            {
                get { return _ID; }
                set { _ID = value; }
            }
            private uint _Count;
            [ProtoMember(3, IsRequired = true, Name = @"Count", DataFormat = DataFormat.TwosComplement)]
            public uint Count
            {
                get { return _Count; }
                set { _Count = value; }
            }
            /// <summary>
            /// The nested class keeps its own store, so unknown fields found inside a Troop stay
            /// with that Troop and not with the outer message.
            /// </summary>
            private ProtoBuf.IExtension extensionObject;
            IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
        
    }
    
    /// <summary>
    /// Reply whose Code runs from Success at 0 to MaxCount at 6 without gaps.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = @"SCAtkLegionCpyBack")]
    public class SCAtkLegionCpyBack : IExtensible
    {
        public SCAtkLegionCpyBack() {}
        
        private SCAtkLegionCpyBack.ErrorCode _Code;
        [ProtoMember(1, IsRequired = true, Name = @"Code", DataFormat = DataFormat.TwosComplement)]
        public SCAtkLegionCpyBack.ErrorCode Code
        {
            get { return _Code; }
            set { _Code = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
            
        [ProtoContract(Name = @"ErrorCode")]
        public enum ErrorCode
        {
            [ProtoEnum(Name = @"Success", Value = 0)]
            Success = 0,
            [ProtoEnum(Name = @"TroopDataErr", Value = 1)]
            TroopDataErr = 1,
            [ProtoEnum(Name = @"NotInLegion", Value = 2)]
            NotInLegion = 2,
            [ProtoEnum(Name = @"IsLock", Value = 3)]
            IsLock = 3,
            [ProtoEnum(Name = @"IsOver", Value = 4)]
            IsOver = 4,
            [ProtoEnum(Name = @"DataErr", Value = 5)]
            DataErr = 5,
            [ProtoEnum(Name = @"MaxCount", Value = 6)]
            MaxCount = 6
        }
        
    }
    
    /// <summary>
    /// Carries a single required Idx; an Idx of 0 is still written.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = @"CSBuyLegionShopItem")]
    public class CSBuyLegionShopItem : IExtensible
    {
        public CSBuyLegionShopItem() {}
        
        private uint _Idx;
        [ProtoMember(1, IsRequired = true, Name = @"Idx", DataFormat = DataFormat.TwosComplement)]
        public uint Idx
        {
            get { return _Idx; }
            set { _Idx = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Returns a Code together with a Donation value; both are required, so Donation is present
    /// whatever the Code.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = @"SCBuyLegionShopItemBack")]
    public class SCBuyLegionShopItemBack : IExtensible
    {
        public SCBuyLegionShopItemBack() {}
        
        private SCBuyLegionShopItemBack.ErrorCode _Code;
        [ProtoMember(1, IsRequired = true, Name = @"Code", DataFormat = DataFormat.TwosComplement)]
        public SCBuyLegionShopItemBack.ErrorCode Code
        {
            get { return _Code; }
            set { _Code = value; }
        }
        private uint _Donation;
        [ProtoMember(2, IsRequired = true, Name = @"Donation", DataFormat = DataFormat.TwosComplement)]
        public uint Donation
        {
            get { return _Donation; }
            set { _Donation = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
            
        /// <summary>
        /// Wire values jump from 0 to 2, so the numbers match these declarations and not the order
        /// of the members.
        /// </summary>
        [ProtoContract(Name = @"ErrorCode")]
        public enum ErrorCode
        {
            [ProtoEnum(Name = @"Success", Value = 0)]
            Success = 0,
            [ProtoEnum(Name = @"DataErr", Value = 2)]
            DataErr = 2,
            [ProtoEnum(Name = @"DonationErr", Value = 3)]
            DonationErr = 3,
            [ProtoEnum(Name = @"CntErr", Value = 4)]
            CntErr = 4,
            [ProtoEnum(Name = @"TimeLimit", Value = 5)]
            TimeLimit = 5
        }
        
    }
    
    /// <summary>
    /// Same layout as CSBuyLegionShopItem, so an Idx of 5 gives 0x08 0x05 in both, and the bytes
    /// alone do not say which one was sent.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = @"CSBuyLegionGemItem")]
    public class CSBuyLegionGemItem : IExtensible
    {
        public CSBuyLegionGemItem() {}
        
        private uint _Idx;
        [ProtoMember(1, IsRequired = true, Name = @"Idx", DataFormat = DataFormat.TwosComplement)]
        public uint Idx
        {
            get { return _Idx; }
            set { _Idx = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Same fields as SCBuyLegionShopItemBack, but its ErrorCode numbering differs past 4.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = @"SCBuyLegionGemItemBack")]
    public class SCBuyLegionGemItemBack : IExtensible
    {
        public SCBuyLegionGemItemBack() {}
        
        private SCBuyLegionGemItemBack.ErrorCode _Code;
        [ProtoMember(1, IsRequired = true, Name = @"Code", DataFormat = DataFormat.TwosComplement)]
        public SCBuyLegionGemItemBack.ErrorCode Code
        {
            get { return _Code; }
            set { _Code = value; }
        }
        private uint _Donation;
        [ProtoMember(2, IsRequired = true, Name = @"Donation", DataFormat = DataFormat.TwosComplement)]
        public uint Donation
        {
            get { return _Donation; }
            set { _Donation = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
            
        /// <summary>
        /// Shares 2 to 4 with the shop reply but puts Buyed at 5 and moves TimeLimit to 6, so a
        /// value of 5 means TimeLimit in the shop reply and Buyed here; the right enum must be used
        /// for each reply.
        /// </summary>
        [ProtoContract(Name = @"ErrorCode")]
        public enum ErrorCode
        {
            [ProtoEnum(Name = @"Success", Value = 0)]
            Success = 0,
            [ProtoEnum(Name = @"DataErr", Value = 2)]
            DataErr = 2,
            [ProtoEnum(Name = @"DonationErr", Value = 3)]
            DonationErr = 3,
            [ProtoEnum(Name = @"CntErr", Value = 4)]
            CntErr = 4,
            [ProtoEnum(Name = @"Buyed", Value = 5)]
            Buyed = 5,
            [ProtoEnum(Name = @"TimeLimit", Value = 6)]
            TimeLimit = 6
        }
        
    }
    
    /// <summary>
    /// Empty request; it serializes to zero bytes like the other field-less classes.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = @"CSGetLegionShopMemInfo")]
    public class CSGetLegionShopMemInfo : IExtensible
    {
        public CSGetLegionShopMemInfo() {}
        
        private ProtoBuf.IExtension extensionObject;
        IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

#pragma warning restore 1591
