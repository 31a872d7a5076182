/*
 * Defines protobuf-net message contracts: a march-route record with the messages that wrap, list
 * or update it, and a set of messages whose names carry the ME prefix. No member does any work
 * beyond get and set. A protobuf-net serializer reads the attributes and builds the wire layout
 * from the ProtoMember tag numbers, so property names, order in the source and C# types matter
 * only as far as they fix each tag's encoding. Messages nest: SCMarchRouteBegin embeds one
 * PBMarchRouteParam, SCMarchRouteList repeats it, and SCGetMEBaseInfoBack repeats SCMEReport and
 * its own TroopParam. Every class implements IExtensible, so fields with tags it does not declare
 * are kept on read and written back out on the next serialize.
 */
using System;
using System.Collections.Generic;
using System.IO.Compression;

using ProtoBuf;
//---------------MarchRoute------------

namespace packet
{      
    /// <summary>
    /// Holds the fourteen fields of one route under tags 1 to 14, and every member is marked
    /// IsRequired. protobuf-net therefore writes each of them even when it holds its default value,
    /// so a level of 0 or a Go state still appears on the wire instead of being left out. Changing
    /// a tag number or a member's C# type changes the bytes, and both sides of the link would then
    /// disagree.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMarchRouteParam")]
    public class PBMarchRouteParam : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// An unsigned 64-bit value written as a plain varint, seven bits per byte. A value below
        /// 128 takes one byte, 300 takes two (0xAC 0x02), and ulong.MaxValue takes ten.
        /// </summary>
        private ulong _RoleID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"RoleID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong RoleID
        {
            get { return _RoleID; }
            set { _RoleID = value; }
        }
        private uint _ActionID;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"ActionID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ActionID
        {
            get { return _ActionID; }
            set { _ActionID = value; }
        }
        /// <summary>
        /// Sent as a length-prefixed run of raw bytes. The serializer does no text decoding here,
        /// so the code that fills the array and the code that reads it must agree on the character
        /// encoding themselves.
        /// </summary>
        private byte[] _Name;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        private uint _RoleLvl;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"RoleLvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint RoleLvl
        {
            get { return _RoleLvl; }
            set { _RoleLvl = value; }
        }
        private uint _RoleArmy;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"RoleArmy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint RoleArmy
        {
            get { return _RoleArmy; }
            set { _RoleArmy = value; }
        }
        /// <summary>
        /// Signed 64-bit values with TwosComplement are written as a plain varint, not ZigZag, so
        /// any negative value costs ten bytes. This file fixes no unit or epoch for BeginTime,
        /// EndTime or NowTime, so every producer and consumer must use the same one.
        /// </summary>
        private long _BeginTime;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"BeginTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long BeginTime
        {
            get { return _BeginTime; }
            set { _BeginTime = value; }
        }
        private long _EndTime;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"EndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long EndTime
        {
            get { return _EndTime; }
            set { _EndTime = value; }
        }
        private long _NowTime;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"NowTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long NowTime
        {
            get { return _NowTime; }
            set { _NowTime = value; }
        }
        
        /// <summary>
        /// Written as the numeric value given in the ActionType ProtoEnum attributes, 0 to 3, not
        /// as the member name.
        /// </summary>
        private PBMarchRouteParam.ActionType _ActType;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"ActType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PBMarchRouteParam.ActionType ActType
        {
            get { return _ActType; }
            set { _ActType = value; }
        }

        /// <summary>
        /// Sent as 0 for Go or 1 for Back. Because the member is required, a Go value still takes a
        /// tag byte and a value byte.
        /// </summary>
        private PBMarchRouteParam.ActionState _ActState;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"ActState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PBMarchRouteParam.ActionState ActState
        {
            get { return _ActState; }
            set { _ActState = value; }
        }

        /// <summary>
        /// The four position fields are unsigned, so they cannot carry a negative coordinate. Each
        /// one takes one varint byte up to 127 and two bytes up to 16383.
        /// </summary>
        private uint _FromX;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"FromX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint FromX
        {
            get { return _FromX; }
            set { _FromX = value; }
        }
        private uint _FromY;
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"FromY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint FromY
        {
            get { return _FromY; }
            set { _FromY = value; }
        }
        private uint _ToX;
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"ToX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ToX
        {
            get { return _ToX; }
            set { _ToX = value; }
        }
        private uint _ToY;
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name = @"ToY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ToY
        {
            get { return _ToY; }
            set { _ToY = value; }
        }


        /// <summary>
        /// Each ProtoEnum Value pins the number sent on the wire. Renaming a member leaves the
        /// bytes unchanged, but renumbering one changes what existing senders and readers agree on.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ActionType")]
        public enum ActionType
        {

            [global::ProtoBuf.ProtoEnum(Name = @"City", Value = 0)]
            City = 0,
            [global::ProtoBuf.ProtoEnum(Name = @"Res", Value = 1)]
            Res = 1,
            [global::ProtoBuf.ProtoEnum(Name = @"Defend", Value = 2)]
            Defend = 2,
            [global::ProtoBuf.ProtoEnum(Name = @"LegionFight", Value = 3)]
            LegionFight = 3
        }

        /// <summary>
        /// Only two states are declared, 0 and 1. Both sides must handle any number outside these
        /// against this enum.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ActionState")]
        public enum ActionState
        {

            [global::ProtoBuf.ProtoEnum(Name = @"Go", Value = 0)]
            Go = 0,
            [global::ProtoBuf.ProtoEnum(Name = @"Back", Value = 1)]
            Back = 1
        }


        /// <summary>
        /// Holds the raw fields read from the wire whose tags this class does not declare.
        /// Extensible.GetExtensionObject creates the holder only when createIfMissing is true, so a
        /// message with no unknown fields keeps this field null. The same pattern repeats in every
        /// class below.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Embeds one full route record as a length-prefixed sub-message under tag 1. That record's own
    /// fourteen required fields are written inside it.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCMarchRouteBegin")]
    public class SCMarchRouteBegin : global::ProtoBuf.IExtensible
    {
        private PBMarchRouteParam _Route;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Route", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PBMarchRouteParam Route
        {
            get { return _Route; }
            set { _Route = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    
    /// <summary>
    /// Carries only RoleID and ActionID, under the same tag numbers and types as tags 1 and 2 of
    /// PBMarchRouteParam.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCMarchRouteEnd")]
    public class SCMarchRouteEnd : global::ProtoBuf.IExtensible
    {
        private ulong _RoleID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"RoleID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong RoleID
        {
            get { return _RoleID; }
            set { _RoleID = value; }
        }
        private uint _ActionID;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"ActionID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ActionID
        {
            get { return _ActionID; }
            set { _ActionID = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCMarchRouteList")]
    public class SCMarchRouteList : global::ProtoBuf.IExtensible
    { 

        /// <summary>
        /// The list is created once and exposed without a setter. protobuf-net adds each decoded
        /// element to this existing instance, so reading into an object that already holds entries
        /// appends to them rather than replacing them. An empty list writes no bytes at all, and
        /// each element is written as its own tag-1 record.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PBMarchRouteParam> _List = new global::System.Collections.Generic.List<PBMarchRouteParam>();
        [global::ProtoBuf.ProtoMember(1, Name = @"List", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBMarchRouteParam> List
        {
            get { return _List; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Pairs the same RoleID and ActionID tags 1 and 2 with a single signed remaining-time value
    /// under tag 3.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCMarchRouteTimeUpdate")]
    public class SCMarchRouteTimeUpdate : global::ProtoBuf.IExtensible
    {

        private ulong _RoleID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"RoleID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong RoleID
        {
            get { return _RoleID; }
            set { _RoleID = value; }
        }
        private uint _ActionID;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"ActionID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ActionID
        {
            get { return _ActionID; }
            set { _ActionID = value; }
        }

        /// <summary>
        /// A long with TwosComplement, so a value of -1 here takes ten bytes on the wire, while 60
        /// takes one.
        /// </summary>
        private long _SurplusTime;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"SurplusTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long SurplusTime
        {
            get { return _SurplusTime; }
            set { _SurplusTime = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
 
  
    /// <summary>
    /// Its only member is a bool, written as a varint 0 or 1. Because the bool is required, false
    /// is sent explicitly and a reader gets it from the field, not from an absent field.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSSetExerciseSyncState")]
    public class CSSetExerciseSyncState : global::ProtoBuf.IExtensible
    {
        private bool _Open;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Open", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool Open
        {
            get { return _Open; }
            set { _Open = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Declares no members, so an instance serializes to zero bytes unless its extension object
    /// holds unknown fields kept from an earlier read.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSGetMEBaseInfo")]
    public class CSGetMEBaseInfo : global::ProtoBuf.IExtensible
    {

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One entry in the Reports list of SCGetMEBaseInfoBack. All eight members are required, and
    /// they mix three encodings: varints for Index, FightType, the bools and Change, a UTF-8 string
    /// for Date, and raw bytes for Opponent.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCMEReport")]
    public class SCMEReport : global::ProtoBuf.IExtensible
    {
        private uint _Index;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Index
        {
            get { return _Index; }
            set { _Index = value; }
        }
        private string _Date;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Date", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Date
        {
            get { return _Date; }
            set { _Date = value; }
        }
        /// <summary>
        /// Typed as the PBMEFightType enum and written as its numeric value under tag 3.
        /// </summary>
        private PBMEFightType _FightType;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"FightType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PBMEFightType FightType
        {
            get { return _FightType; }
            set { _FightType = value; }
        }
        /// <summary>
        /// Like the route Name, these are raw bytes with no text decoding by the serializer, unlike
        /// Date above, which protobuf encodes as UTF-8.
        /// </summary>
        private byte[] _Opponent;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"Opponent", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] Opponent
        {
            get { return _Opponent; }
            set { _Opponent = value; }
        }
        private bool _IsWin;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"IsWin", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool IsWin
        {
            get { return _IsWin; }
            set { _IsWin = value; }
        }
        private bool _IsFight;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"IsFight", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool IsFight
        {
            get { return _IsFight; }
            set { _IsFight = value; }
        }
        private bool _Readed;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"Readed", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool Readed
        {
            get { return _Readed; }
            set { _Readed = value; }
        }
        /// <summary>
        /// Signed 32-bit with TwosComplement: +5 takes one byte, but -5 takes ten, because a
        /// negative int is sign-extended to 64 bits before varint encoding.
        /// </summary>
        private int _Change;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"Change", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Change
        {
            get { return _Change; }
            set { _Change = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Combines eight required scalars under tags 1 to 6, 9 and 10 with two optional repeated lists
    /// under tags 7 and 8. A reader gets the full set of scalars even when they are zero. A missing
    /// list simply stays empty.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCGetMEBaseInfoBack")]
    public class SCGetMEBaseInfoBack : global::ProtoBuf.IExtensible
    {
        private SCGetMEBaseInfoBack.ErrorCode _Code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public SCGetMEBaseInfoBack.ErrorCode Code
        {
            get { return _Code; }
            set { _Code = value; }
        }
        private uint _DoCnt;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"DoCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint DoCnt
        {
            get { return _DoCnt; }
            set { _DoCnt = value; }
        }
        private uint _SurplusCnt;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"SurplusCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint SurplusCnt
        {
            get { return _SurplusCnt; }
            set { _SurplusCnt = value; }
        }
        private uint _LastRank;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"LastRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint LastRank
        {
            get { return _LastRank; }
            set { _LastRank = value; }
        }
        private uint _WinCnt;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"WinCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint WinCnt
        {
            get { return _WinCnt; }
            set { _WinCnt = value; }
        }
        private long _WaitTime;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"WaitTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long WaitTime
        {
            get { return _WaitTime; }
            set { _WaitTime = value; }
        }

        /// <summary>
        /// The same read-only list pattern as SCMarchRouteList. Each SCMEReport is written as its
        /// own length-prefixed tag-7 record, and reading appends into this instance.
        /// </summary>
        private readonly global::System.Collections.Generic.List<SCMEReport> _Reports = new global::System.Collections.Generic.List<SCMEReport>();
        [global::ProtoBuf.ProtoMember(7, Name = @"Reports", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SCMEReport> Reports
        {
            get { return _Reports; }
        }

        /// <summary>
        /// Repeated tag-8 records of the nested TroopParam below. An empty list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<SCGetMEBaseInfoBack.TroopParam> _Troops = new global::System.Collections.Generic.List<SCGetMEBaseInfoBack.TroopParam>();
        [global::ProtoBuf.ProtoMember(8, Name = @"Troops", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SCGetMEBaseInfoBack.TroopParam> Troops
        {
            get { return _Troops; }
        }

        /// <summary>
        /// A signed long with no stated unit in this file. Negative values cost ten bytes, as with
        /// WaitTime.
        /// </summary>
        private long _RewardTime;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"RewardTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long RewardTime
        {
            get { return _RewardTime; }
            set { _RewardTime = value; }
        }
        private uint _BuyCnt;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"BuyCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint BuyCnt
        {
            get { return _BuyCnt; }
            set { _BuyCnt = value; }
        }

        /// <summary>
        /// Has the same contract name and the same three uint tags as CSMESetTroops.TroopParam, so
        /// bytes written by one decode as the other. Only the C# name of the third property
        /// differs: Count here and Cnt there.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TroopParam")]
        public class TroopParam : global::ProtoBuf.IExtensible
        {
            private uint _Pos;
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint Pos
            {
                get { return _Pos; }
                set { _Pos = value; }
            }
            private uint _ID;
            [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint ID
            {
                get { return _ID; }
                set { _ID = value; }
            }
            private uint _Count;
            [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint Count
            {
                get { return _Count; }
                set { _Count = value; }
            }

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
          
        /// <summary>
        /// These values belong to this message only. LvlErr is 1 here but 3 in
        /// SCMESetTroopsBack.ErrorCode and 1 again in SCMEFightBack.ErrorCode, so a code must be
        /// read against the enum of the message it arrived in.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ErrorCode")]
        public enum ErrorCode
        {

            [global::ProtoBuf.ProtoEnum(Name = @"Success", Value = 0)]
            Success = 0,
            [global::ProtoBuf.ProtoEnum(Name = @"LvlErr", Value = 1)]
            LvlErr = 1
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Sends a repeated list of ListParam under tag 1 next to one required WinCnt under tag 2. The
    /// list follows the same read-only, append-on-read pattern as the other lists.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCSendOpponentList")]
    public class SCSendOpponentList : global::ProtoBuf.IExtensible
    {

        private readonly global::System.Collections.Generic.List<SCSendOpponentList.ListParam> _List = new global::System.Collections.Generic.List<SCSendOpponentList.ListParam>();
        [global::ProtoBuf.ProtoMember(1, Name = @"List", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SCSendOpponentList.ListParam> List
        {
            get { return _List; }
        }

        private uint _WinCnt;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"WinCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint WinCnt
        {
            get { return _WinCnt; }
            set { _WinCnt = value; }
        }

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ListParam")]
        public class ListParam : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Key is a UTF-8 string, while Name in the same entry is raw bytes. The two fields
            /// take different decoding paths on the reading side.
            /// </summary>
            private string _Key;
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Key", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Key
            {
                get { return _Key; }
                set { _Key = value; }
            }
            private uint _Rank;
            [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint Rank
            {
                get { return _Rank; }
                set { _Rank = value; }
            }
            private byte[] _Name;
            [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public byte[] Name
            {
                get { return _Name; }
                set { _Name = value; }
            }
            private uint _Lvl;
            [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"Lvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint Lvl
            {
                get { return _Lvl; }
                set { _Lvl = value; }
            }

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Its only content is the repeated Troops list under tag 1. An instance with no troops
    /// therefore serializes to zero bytes, the same as an empty message.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSMESetTroops")]
    public class CSMESetTroops : global::ProtoBuf.IExtensible
    {

        private readonly global::System.Collections.Generic.List<CSMESetTroops.TroopParam> _Troops = new global::System.Collections.Generic.List<CSMESetTroops.TroopParam>();
        [global::ProtoBuf.ProtoMember(1, Name = @"Troops", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<CSMESetTroops.TroopParam> Troops
        {
            get { return _Troops; }
        }

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TroopParam")]
        public class TroopParam : global::ProtoBuf.IExtensible
        {
            private uint _Pos;
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint Pos
            {
                get { return _Pos; }
                set { _Pos = value; }
            }
            private uint _ID;
            [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint ID
            {
                get { return _ID; }
                set { _ID = value; }
            }
            private uint _Cnt;
            [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Cnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint Cnt
            {
                get { return _Cnt; }
                set { _Cnt = value; }
            }

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries one required result code under tag 1, so Success (0) is still written explicitly
    /// rather than inferred from an empty body.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCMESetTroopsBack")]
    public class SCMESetTroopsBack : global::ProtoBuf.IExtensible
    {
        private SCMESetTroopsBack.ErrorCode _Code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public SCMESetTroopsBack.ErrorCode Code
        {
            get { return _Code; }
            set { _Code = value; }
        }
          
        /// <summary>
        /// Declares four codes, 0 to 3, local to this message.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ErrorCode")]
        public enum ErrorCode
        {

            [global::ProtoBuf.ProtoEnum(Name = @"Success", Value = 0)]
            Success = 0,
            [global::ProtoBuf.ProtoEnum(Name = @"DataErr", Value = 1)]
            DataErr = 1,
            [global::ProtoBuf.ProtoEnum(Name = @"CntErr", Value = 2)]
            CntErr = 2,
            [global::ProtoBuf.ProtoEnum(Name = @"LvlErr", Value = 3)]
            LvlErr = 3
        }
    
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Its single member is a required uint under tag 1, so a Rank of 0 is still sent.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSMEFight")]
    public class CSMEFight : global::ProtoBuf.IExtensible
    {
        private uint _Rank;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Rank
        {
            get { return _Rank; }
            set { _Rank = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries only the result code. The enum below declares nine values, 0 to 8, and this is the
    /// widest error set in the file.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCMEFightBack")]
    public class SCMEFightBack : global::ProtoBuf.IExtensible
    {
        private SCMEFightBack.ErrorCode _Code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public SCMEFightBack.ErrorCode Code
        {
            get { return _Code; }
            set { _Code = value; }
        }
  
        /// <summary>
        /// Numbering here is independent of the other ErrorCode enums. DataErr is 3 here, 1 in
        /// SCMESetTroopsBack and 2 in SCMEUseCntItemBack.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ErrorCode")]
        public enum ErrorCode
        {

            [global::ProtoBuf.ProtoEnum(Name = @"Success", Value = 0)]
            Success = 0,
            [global::ProtoBuf.ProtoEnum(Name = @"LvlErr", Value = 1)]
            LvlErr = 1,
            [global::ProtoBuf.ProtoEnum(Name = @"TroopErr", Value = 2)]
            TroopErr = 2,
            [global::ProtoBuf.ProtoEnum(Name = @"DataErr", Value = 3)]
            DataErr = 3,
            [global::ProtoBuf.ProtoEnum(Name = @"Refresh", Value = 4)]
            Refresh = 4,
            [global::ProtoBuf.ProtoEnum(Name = @"CntErr", Value = 5)]
            CntErr = 5,
            [global::ProtoBuf.ProtoEnum(Name = @"TimeErr", Value = 6)]
            TimeErr = 6,
            [global::ProtoBuf.ProtoEnum(Name = @"TargetFight", Value = 7)]
            TargetFight = 7,
            [global::ProtoBuf.ProtoEnum(Name = @"SelfFight", Value = 8)]
            SelfFight = 8
        }
    
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Has the same single required uint under tag 1 as CSGetMEReportInfo, so for equal Index
    /// values the two messages encode to identical bytes. Anything that tells them apart must come
    /// from outside the message body.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSGetMEReportFight")]
    public class CSGetMEReportFight : global::ProtoBuf.IExtensible
    {
        private uint _Index;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Index
        {
            get { return _Index; }
            set { _Index = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Its Index has the same name and type as the Index carried by each SCMEReport.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSGetMEReportInfo")]
    public class CSGetMEReportInfo : global::ProtoBuf.IExtensible
    {
        private uint _Index;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Index
        {
            get { return _Index; }
            set { _Index = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Like CSGetMEBaseInfo, it declares no members and serializes to zero bytes unless unknown
    /// fields were kept from a read.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSMEUseCntItem")]
    public class CSMEUseCntItem : global::ProtoBuf.IExtensible
    {

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Returns a result code under tag 1 and a count under tag 2. Both are required, so a
    /// SurplusCnt of 0 is sent even when Code is not Success.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCMEUseCntItemBack")]
    public class SCMEUseCntItemBack : global::ProtoBuf.IExtensible
    {
        private SCMEUseCntItemBack.ErrorCode _Code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public SCMEUseCntItemBack.ErrorCode Code
        {
            get { return _Code; }
            set { _Code = value; }
        }
        private uint _SurplusCnt;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"SurplusCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint SurplusCnt
        {
            get { return _SurplusCnt; }
            set { _SurplusCnt = value; }
        }
  
        /// <summary>
        /// Declares three codes, 0 to 2. The numbers, not the names, are what travel on the wire.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ErrorCode")]
        public enum ErrorCode
        {

            [global::ProtoBuf.ProtoEnum(Name = @"Success", Value = 0)]
            Success = 0,
            [global::ProtoBuf.ProtoEnum(Name = @"ItemNotEnough", Value = 1)]
            ItemNotEnough = 1,
            [global::ProtoBuf.ProtoEnum(Name = @"DataErr", Value = 2)]
            DataErr = 2
        }
    
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
