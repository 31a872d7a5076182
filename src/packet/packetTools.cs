/*
 * Declares protobuf-net data contracts for messages about a legion store and its logs, legion
 * posts and their flags, and a levelling reward flow. Each class only holds values: its properties
 * map to numbered protobuf fields, and protobuf-net reads and writes them by tag. The tag numbers
 * and data formats, not the C# names, therefore fix the byte layout. Repeated fields are get-only
 * lists that deserialization fills, and every class whose name ends in Back carries a Code at tag
 * 1 typed by its own nested ErrorCode enum. Every class keeps unknown fields in a private
 * extension object, so they survive a decode-then-encode round trip.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using ProtoBuf;

namespace packet
{
    /// <summary>
    /// Carries one store entry as three required varint fields. Its tags, types and formats match
    /// StoreItemParam, and the ID and count fields of CSApplyLegionStoreItem, so bytes written by
    /// one of them decode as either of the others. For example, ID 300 is written as key byte 10
    /// followed by AC 02.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"SCBroLegionStoreItemChange")]
    [global::System.Serializable]
    public class SCBroLegionStoreItemChange : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// The backing fields hold the decoded values directly. A new instance starts with every
        /// field at its default, and because each member is marked IsRequired, that default is
        /// still written on serialize rather than omitted.
        /// </summary>
        private global::packet.PBLegionStoreItemType _Type;
        private uint _ID;
        private ulong _Count;
        /// <summary>
        /// Starts null. protobuf-net fills it when a payload has tags this class does not declare,
        /// keeps those bytes here, and writes them back on the next serialize.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        public SCBroLegionStoreItemChange() { }

        /// <summary>
        /// Tag 1 with TwosComplement is written as a plain varint under key byte 08, which is field
        /// 1 shifted left three bits with wire type 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PBLegionStoreItemType Type
        {
            get { return _Type; }
            set { _Type = value; }

        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ID
        {
            get { return _ID; }
            set { _ID = value; }

        }

        /// <summary>
        /// Count is a 64-bit unsigned varint, so its size follows the value, not the type width.
        /// Values under 128 take one byte, and ulong.MaxValue takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong Count
        {
            get { return _Count; }
            set { _Count = value; }

        }

        #region IExtensible Members

        /// <summary>
        /// Explicit IExtensible implementation, so it is reachable only through an IExtensible
        /// reference. With createIfMissing false and nothing stored, it returns null. With true, it
        /// allocates the extension into the ref'd field, so later calls see the same object.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {

            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }


    /// <summary>
    /// A log record used both singly in SCBroLegionStroeLog and as a list in
    /// SCGetLegionStoreLogsBack. Date and Typ are required varints, and Param holds any number of
    /// raw byte blobs whose meaning this class does not define.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"PBStoreLogParam")]
    [global::System.Serializable]
    public class PBStoreLogParam : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly and created with the instance, so Param is never null. protobuf-net appends
        /// each decoded tag-3 entry to this existing list, so deserializing into an already
        /// populated instance adds to the old entries instead of replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<byte[]> _Param = new global::System.Collections.Generic.List<byte[]>();
        /// <summary>
        /// Date is a signed 64-bit varint with no zigzag step. A negative value always costs ten
        /// bytes, while a positive value below 2^35 fits in five.
        /// </summary>
        private long _Date;
        private PBStoreLogParam.LogType _Typ;
        private global::ProtoBuf.IExtension extensionObject;
        public PBStoreLogParam() { }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Date", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long Date
        {
            get { return _Date; }
            set { _Date = value; }

        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Typ", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PBStoreLogParam.LogType Typ
        {
            get { return _Typ; }
            set { _Typ = value; }

        }

        /// <summary>
        /// Not required and repeated, so each element is written as its own length-prefixed entry
        /// with key byte 1A. An empty list writes nothing, and an empty array element writes 1A 00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name = @"Param", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<byte[]> Param
        {
            get { return _Param; }
        }

        /// <summary>
        /// ProtoEnum values equal the C# values, so Typ goes on the wire as the member's integer.
        /// For example, Refuse is sent as 2, and a fresh instance sends Receive as 0.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"LogType")]
        public enum LogType
        {
            [global::ProtoBuf.ProtoEnum(Name = @"Receive", Value = 0)]
            Receive = 0,
            [global::ProtoBuf.ProtoEnum(Name = @"Agree", Value = 1)]
            Agree = 1,
            [global::ProtoBuf.ProtoEnum(Name = @"Refuse", Value = 2)]
            Refuse = 2,
            [global::ProtoBuf.ProtoEnum(Name = @"Add", Value = 3)]
            Add = 3
        }

        #region IExtensible Members

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {

            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }

    /// <summary>
    /// Wraps exactly one PBStoreLogParam at tag 1. It is encoded as a nested message: key byte 0A,
    /// then the inner message's byte length, then its bytes.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"SCBroLegionStroeLog")]
    [global::System.Serializable]
    public class SCBroLegionStroeLog : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// Starts null because the constructor creates no PBStoreLogParam, so code building this
        /// message assigns Log itself.
        /// </summary>
        private global::packet.PBStoreLogParam _Log;
        private global::ProtoBuf.IExtension extensionObject;
        public SCBroLegionStroeLog() { }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Log", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PBStoreLogParam Log
        {
            get { return _Log; }
            set { _Log = value; }

        }

        #region IExtensible Members

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {

            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }

    /// <summary>
    /// Declares no fields, so a fresh instance serializes to zero bytes. Only unknown fields held
    /// in extensionObject would add content.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CSGetLegionStoreInfo")]
    [global::System.Serializable]
    public class CSGetLegionStoreInfo : global::ProtoBuf.IExtensible
    {

        private global::ProtoBuf.IExtension extensionObject;
        public CSGetLegionStoreInfo() { }
        #region IExtensible Members

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {

            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }


    /// <summary>
    /// A required Code at tag 1 is followed by repeated StoreItemParam entries at tag 2 and
    /// repeated PBApplyParam entries at tag 3. The two lists are independent, and either may be
    /// empty.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"SCGetLegionStoreInfoBack")]
    [global::System.Serializable]
    public class SCGetLegionStoreInfoBack : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Both lists are created with the instance and never reassigned. Decoding appends to them,
        /// so a reused instance still holds its earlier entries unless they are cleared first.
        /// </summary>
        private readonly global::System.Collections.Generic.List<StoreItemParam> _Items = new global::System.Collections.Generic.List<StoreItemParam>();
        private readonly global::System.Collections.Generic.List<global::packet.PBApplyParam> _Apply = new global::System.Collections.Generic.List<global::packet.PBApplyParam>();
        /// <summary>
        /// Defaults to Success (0), and since Code is required that 0 is written, so a reply whose
        /// Code was never set reads as success.
        /// </summary>
        private global::packet.SCGetLegionStoreInfoBack.ErrorCode _Code;
        private global::ProtoBuf.IExtension extensionObject;
        public SCGetLegionStoreInfoBack() { }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public SCGetLegionStoreInfoBack.ErrorCode Code
        {
            get { return _Code; }
            set { _Code = value; }

        }

        [global::ProtoBuf.ProtoMember(2, Name = @"Items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<StoreItemParam> Items
        {
            get { return _Items; }
        }

        [global::ProtoBuf.ProtoMember(3, Name = @"Apply", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::packet.PBApplyParam> Apply
        {
            get { return _Apply; }
        }

        /// <summary>
        /// Nested, so its full C# name is SCGetLegionStoreInfoBack.StoreItemParam. Each entry of
        /// Items is one length-prefixed tag-2 record holding this Type, ID and Count triple.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"StoreItemParam")]
        [global::System.Serializable]
        public class StoreItemParam : global::ProtoBuf.IExtensible
        {

            private global::packet.PBLegionStoreItemType _Type;
            private uint _ID;
            private ulong _Count;
            private global::ProtoBuf.IExtension extensionObject;
            public StoreItemParam() { }

            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public PBLegionStoreItemType Type
            {
                get { return _Type; }
                set { _Type = value; }

            }

            [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint ID
            {
                get { return _ID; }
                set { _ID = value; }

            }

            /// <summary>
            /// Like Count in SCBroLegionStoreItemChange, this is an unsigned varint of one to ten
            /// bytes, written even when zero.
            /// </summary>
            [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public ulong Count
            {
                get { return _Count; }
                set { _Count = value; }

            }

            #region IExtensible Members

            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            {

                return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }

            #endregion
        }
        /// <summary>
        /// Only Success and DataErr exist here. The name ErrorCode is reused in other Back classes
        /// with different members, so a numeric code must be read against its enclosing class.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"ErrorCode")]
        public enum ErrorCode
        {

            [global::ProtoBuf.ProtoEnum(Name = @"Success", Value = 0)]
            Success = 0,
            [global::ProtoBuf.ProtoEnum(Name = @"DataErr", Value = 1)]
            DataErr = 1
        }

        #region IExtensible Members

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {

            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }

    /// <summary>
    /// Like CSGetLegionStoreInfo, it has no fields of its own, and an instance with no stored
    /// extension data encodes as an empty byte sequence.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CSGetLegionStoreLogs")]
    [global::System.Serializable]
    public class CSGetLegionStoreLogs : global::ProtoBuf.IExtensible
    {

        private global::ProtoBuf.IExtension extensionObject;
        public CSGetLegionStoreLogs() { }
        #region IExtensible Members

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {

            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }

    /// <summary>
    /// Code comes at tag 1, and the log records follow as repeated PBStoreLogParam entries at tag
    /// 2, each written as its own length-prefixed entry under key byte 12.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"SCGetLegionStoreLogsBack")]
    [global::System.Serializable]
    public class SCGetLegionStoreLogsBack : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly and never null. Decoding adds each tag-2 record to this list in the order the
        /// records appear in the payload.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::packet.PBStoreLogParam> _Logs = new global::System.Collections.Generic.List<global::packet.PBStoreLogParam>();
        private global::packet.SCGetLegionStoreLogsBack.ErrorCode _Code;
        private global::ProtoBuf.IExtension extensionObject;
        public SCGetLegionStoreLogsBack() { }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public SCGetLegionStoreLogsBack.ErrorCode Code
        {
            get { return _Code; }
            set { _Code = value; }

        }

        [global::ProtoBuf.ProtoMember(2, Name = @"Logs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::packet.PBStoreLogParam> Logs
        {
            get { return _Logs; }
        }

        [global::ProtoBuf.ProtoContract(Name = @"ErrorCode")]
        public enum ErrorCode
        {

            [global::ProtoBuf.ProtoEnum(Name = @"Success", Value = 0)]
            Success = 0,
            [global::ProtoBuf.ProtoEnum(Name = @"DataErr", Value = 1)]
            DataErr = 1
        }

        #region IExtensible Members

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {

            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }

    /// <summary>
    /// The field names ItemID and ItemCnt differ from ID and Count elsewhere, but protobuf binary
    /// carries only tag numbers. The encoded bytes for the same three values therefore match
    /// SCBroLegionStoreItemChange byte for byte.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CSApplyLegionStoreItem")]
    [global::System.Serializable]
    public class CSApplyLegionStoreItem : global::ProtoBuf.IExtensible
    {

        private global::packet.PBLegionStoreItemType _Type;
        private uint _ItemID;
        private ulong _ItemCnt;
        private global::ProtoBuf.IExtension extensionObject;
        public CSApplyLegionStoreItem() { }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PBLegionStoreItemType Type
        {
            get { return _Type; }
            set { _Type = value; }

        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"ItemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ItemID
        {
            get { return _ItemID; }
            set { _ItemID = value; }

        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"ItemCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong ItemCnt
        {
            get { return _ItemCnt; }
            set { _ItemCnt = value; }

        }

        #region IExtensible Members

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {

            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }

    /// <summary>
    /// Holds only the required Code. A fresh instance encodes as 08 00, which is Success.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"SCApplyLeigonStoreItemBack")]
    [global::System.Serializable]
    public class SCApplyLeigonStoreItemBack : global::ProtoBuf.IExtensible
    {

        global::packet.SCApplyLeigonStoreItemBack.ErrorCode _Code;
        private global::ProtoBuf.IExtension extensionObject;
        public SCApplyLeigonStoreItemBack() { }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public SCApplyLeigonStoreItemBack.ErrorCode Code
        {
            get { return _Code; }
            set { _Code = value; }

        }

        /// <summary>
        /// Here the value 2 is NotEnough. In SCOpLegionStoreItemApplyBack, 2 is PowNotEnough and
        /// NotEnough is 4, so a raw integer code only has meaning together with its message type.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"ErrorCode")]
        public enum ErrorCode
        {

            [global::ProtoBuf.ProtoEnum(Name = @"Success", Value = 0)]
            Success = 0,
            [global::ProtoBuf.ProtoEnum(Name = @"DataErr", Value = 1)]
            DataErr = 1,
            [global::ProtoBuf.ProtoEnum(Name = @"NotEnough", Value = 2)]
            NotEnough = 2,
            [global::ProtoBuf.ProtoEnum(Name = @"Applied", Value = 3)]
            Applied = 3
        }

        #region IExtensible Members

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {

            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }

    /// <summary>
    /// Carries an Order string at tag 1 and a boolean Op at tag 2. Order is written as
    /// length-prefixed UTF-8 under key 0A, and Op as a one-byte varint under key 10.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CSOpLegionStoreItemApply")]
    [global::System.Serializable]
    public class CSOpLegionStoreItemApply : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// Starts null, since the constructor sets no Order.
        /// </summary>
        private string _Order;
        private bool _Op;
        private global::ProtoBuf.IExtension extensionObject;
        public CSOpLegionStoreItemApply() { }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Order", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Order
        {
            get { return _Order; }
            set { _Order = value; }

        }

        /// <summary>
        /// Because Op is required, false is still sent as 10 00 and true as 10 01, so the receiver
        /// sees an explicit value either way.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Op", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool Op
        {
            get { return _Op; }
            set { _Op = value; }

        }

        #region IExtensible Members

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {

            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }

    /// <summary>
    /// A single required Code whose enum has more failure values than the other Back replies in
    /// this group.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"SCOpLegionStoreItemApplyBack")]
    [global::System.Serializable]
    public class SCOpLegionStoreItemApplyBack : global::ProtoBuf.IExtensible
    {

        private global::packet.SCOpLegionStoreItemApplyBack.ErrorCode _Code;
        private global::ProtoBuf.IExtension extensionObject;
        public SCOpLegionStoreItemApplyBack() { }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public SCOpLegionStoreItemApplyBack.ErrorCode Code
        {
            get { return _Code; }
            set { _Code = value; }

        }

        /// <summary>
        /// Five codes from 0 to 4. A fresh instance reports Success because its Code field starts
        /// at 0.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"ErrorCode")]
        public enum ErrorCode
        {

            [global::ProtoBuf.ProtoEnum(Name = @"Success", Value = 0)]
            Success = 0,
            [global::ProtoBuf.ProtoEnum(Name = @"DataErr", Value = 1)]
            DataErr = 1,
            [global::ProtoBuf.ProtoEnum(Name = @"PowNotEnough", Value = 2)]
            PowNotEnough = 2,
            [global::ProtoBuf.ProtoEnum(Name = @"ApplyInvalid", Value = 3)]
            ApplyInvalid = 3,
            [global::ProtoBuf.ProtoEnum(Name = @"NotEnough", Value = 4)]
            NotEnough = 4
        }

        #region IExtensible Members

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {

            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }

    /// <summary>
    /// Carries only Order, with the same tag and format as Order in CSOpLegionStoreItemApply. Its
    /// payload is therefore that message's payload without the tag-2 Op field.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CSCancleLegionStoreItemApply")]
    [global::System.Serializable]
    public class CSCancleLegionStoreItemApply : global::ProtoBuf.IExtensible
    {

        private string _Order;
        private global::ProtoBuf.IExtension extensionObject;
        public CSCancleLegionStoreItemApply() { }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Order", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Order
        {
            get { return _Order; }
            set { _Order = value; }

        }

        #region IExtensible Members

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {

            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }

    /// <summary>
    /// Its ErrorCode has only Success and DataErr, and Code is written even when it is Success.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"SCCancelLegionStoreItemApplyBack")]
    [global::System.Serializable]
    public class SCCancelLegionStoreItemApplyBack : global::ProtoBuf.IExtensible
    {

        private global::packet.SCCancelLegionStoreItemApplyBack.ErrorCode _Code;
        private global::ProtoBuf.IExtension extensionObject;
        public SCCancelLegionStoreItemApplyBack() { }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public SCCancelLegionStoreItemApplyBack.ErrorCode Code
        {
            get { return _Code; }
            set { _Code = value; }

        }

        [global::ProtoBuf.ProtoContract(Name = @"ErrorCode")]
        public enum ErrorCode
        {

            [global::ProtoBuf.ProtoEnum(Name = @"Success", Value = 0)]
            Success = 0,
            [global::ProtoBuf.ProtoEnum(Name = @"DataErr", Value = 1)]
            DataErr = 1
        }

        #region IExtensible Members

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {

            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }

    /// <summary>
    /// RoleID at tag 1 and Post at tag 2 are both required and both written as varints.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CSLegionPostSet")]
    [global::System.Serializable]
    public class CSLegionPostSet : global::ProtoBuf.IExtensible
    {

        private ulong _RoleID;
        private global::packet.PBLegionPos _Post;
        private global::ProtoBuf.IExtension extensionObject;
        public CSLegionPostSet() { }

        /// <summary>
        /// An unsigned 64-bit varint. For example, 1000000 encodes in three bytes as C0 84 3D after
        /// key byte 08.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"RoleID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong RoleID
        {
            get { return _RoleID; }
            set { _RoleID = value; }

        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Post", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PBLegionPos Post
        {
            get { return _Post; }
            set { _Post = value; }

        }

        #region IExtensible Members

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {

            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }

    /// <summary>
    /// A single required Code, whose enum has five values.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"SCLegionPostSetBack")]
    [global::System.Serializable]
    public class SCLegionPostSetBack : global::ProtoBuf.IExtensible
    {

        private global::packet.SCLegionPostSetBack.ErrorCode _Code;
        private global::ProtoBuf.IExtension extensionObject;
        public SCLegionPostSetBack() { }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public SCLegionPostSetBack.ErrorCode Code
        {
            get { return _Code; }
            set { _Code = value; }

        }

        /// <summary>
        /// In this enum DataErr is 4, not 1 as in most other replies here, so the same name maps to
        /// a different number on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"ErrorCode")]
        public enum ErrorCode
        {

            [global::ProtoBuf.ProtoEnum(Name = @"Success", Value = 0)]
            Success = 0,
            [global::ProtoBuf.ProtoEnum(Name = @"PostErr", Value = 1)]
            PostErr = 1,
            [global::ProtoBuf.ProtoEnum(Name = @"MemNotExist", Value = 2)]
            MemNotExist = 2,
            [global::ProtoBuf.ProtoEnum(Name = @"Full", Value = 3)]
            Full = 3,
            [global::ProtoBuf.ProtoEnum(Name = @"DataErr", Value = 4)]
            DataErr = 4
        }

        #region IExtensible Members

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {

            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }

    /// <summary>
    /// Pairs a post at tag 1 with an opaque Flag byte array at tag 2.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CSLegionPostFlagSet")]
    [global::System.Serializable]
    public class CSLegionPostFlagSet : global::ProtoBuf.IExtensible
    {

        private global::packet.PBLegionPos _Post;
        private byte[] _Flag;
        private global::ProtoBuf.IExtension extensionObject;
        public CSLegionPostFlagSet() { }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Post", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PBLegionPos Post
        {
            get { return _Post; }
            set { _Post = value; }

        }

        /// <summary>
        /// Written length-prefixed under key byte 12. The setter stores the given array reference,
        /// so later changes to that array show up when the message is serialized.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] Flag
        {
            get { return _Flag; }
            set { _Flag = value; }

        }

        #region IExtensible Members

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {

            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }

    /// <summary>
    /// Returns Code at tag 1, with Post and Flag moved to tags 2 and 3. This is one tag higher than
    /// in CSLegionPostFlagSet, so the request and reply layouts are not interchangeable.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"SCLegionPostFlagSetBack")]
    [global::System.Serializable]
    public class SCLegionPostFlagSetBack : global::ProtoBuf.IExtensible
    {

        private global::packet.SCLegionPostFlagSetBack.ErrorCode _Code;
        private global::packet.PBLegionPos _Post;
        private byte[] _Flag;
        private global::ProtoBuf.IExtension extensionObject;
        public SCLegionPostFlagSetBack() { }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public SCLegionPostFlagSetBack.ErrorCode Code
        {
            get { return _Code; }
            set { _Code = value; }

        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Post", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PBLegionPos Post
        {
            get { return _Post; }
            set { _Post = value; }

        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] Flag
        {
            get { return _Flag; }
            set { _Flag = value; }

        }

        /// <summary>
        /// Here DataErr is 2 and PostErr is 1, which differs from SCLegionPostSetBack, where
        /// DataErr is 4.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"ErrorCode")]
        public enum ErrorCode
        {

            [global::ProtoBuf.ProtoEnum(Name = @"Success", Value = 0)]
            Success = 0,
            [global::ProtoBuf.ProtoEnum(Name = @"PostErr", Value = 1)]
            PostErr = 1,
            [global::ProtoBuf.ProtoEnum(Name = @"DataErr", Value = 2)]
            DataErr = 2
        }

        #region IExtensible Members

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {

            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }

    /// <summary>
    /// Four required fields at tags 1 to 4. Every field is written on each serialize, even when it
    /// holds zero.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"SCRoleLvlingInfo")]
    [global::System.Serializable]
    public class SCRoleLvlingInfo : global::ProtoBuf.IExtensible
    {

        private global::packet.PBLvlingState _State;
        /// <summary>
        /// CompleteRate and RewardRate are 32-bit unsigned varints, so values from 0 to 127 take
        /// one byte. This class gives their units no meaning.
        /// </summary>
        private uint _CompleteRate;
        private uint _RewardRate;
        /// <summary>
        /// SurplusTime is a signed 64-bit varint without zigzag, so any negative value takes ten
        /// bytes on the wire.
        /// </summary>
        private long _SurplusTime;
        private global::ProtoBuf.IExtension extensionObject;
        public SCRoleLvlingInfo() { }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"State", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PBLvlingState State
        {
            get { return _State; }
            set { _State = value; }

        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"CompleteRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint CompleteRate
        {
            get { return _CompleteRate; }
            set { _CompleteRate = value; }

        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"RewardRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint RewardRate
        {
            get { return _RewardRate; }
            set { _RewardRate = value; }

        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"SurplusTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long SurplusTime
        {
            get { return _SurplusTime; }
            set { _SurplusTime = value; }

        }

        #region IExtensible Members

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {

            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }

    /// <summary>
    /// CompleteRate sits at tag 1 here, but at tag 2 in SCRoleLvlingInfo, so the two messages share
    /// the field name without sharing its byte position.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"SCLvlingCompleteChange")]
    [global::System.Serializable]
    public class SCLvlingCompleteChange : global::ProtoBuf.IExtensible
    {

        private uint _CompleteRate;
        private global::ProtoBuf.IExtension extensionObject;
        public SCLvlingCompleteChange() { }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"CompleteRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint CompleteRate
        {
            get { return _CompleteRate; }
            set { _CompleteRate = value; }

        }

        #region IExtensible Members

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {

            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }

    /// <summary>
    /// Idx at tag 1 and Type at tag 2 are both required unsigned or enum varints.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CSLvlingGetReward")]
    [global::System.Serializable]
    public class CSLvlingGetReward : global::ProtoBuf.IExtensible
    {

        private uint _Idx;
        private global::packet.CSLvlingGetReward.RewardType _Type;
        private global::ProtoBuf.IExtension extensionObject;
        public CSLvlingGetReward() { }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Idx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Idx
        {
            get { return _Idx; }
            set { _Idx = value; }

        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public CSLvlingGetReward.RewardType Type
        {
            get { return _Type; }
            set { _Type = value; }

        }

        /// <summary>
        /// QB is 0, so a Type left unset is sent as QB, written as 10 00 because the field is
        /// required.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"RewardType")]
        public enum RewardType
        {

            [global::ProtoBuf.ProtoEnum(Name = @"QB", Value = 0)]
            QB = 0,
            [global::ProtoBuf.ProtoEnum(Name = @"Gold", Value = 1)]
            Gold = 1
        }

        #region IExtensible Members

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {

            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }

    /// <summary>
    /// Carries an Idx at tag 2 alongside the Code at tag 1, and both are written even when zero.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"SCLvlingGetRewardBack")]
    [global::System.Serializable]
    public class SCLvlingGetRewardBack : global::ProtoBuf.IExtensible
    {

        private global::packet.SCLvlingGetRewardBack.ErrorCode _Code;
        private uint _Idx;
        private global::ProtoBuf.IExtension extensionObject;
        public SCLvlingGetRewardBack() { }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public SCLvlingGetRewardBack.ErrorCode Code
        {
            get { return _Code; }
            set { _Code = value; }

        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Idx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Idx
        {
            get { return _Idx; }
            set { _Idx = value; }

        }

        /// <summary>
        /// StateErr (2) is the only code here beyond Success and DataErr.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"ErrorCode")]
        public enum ErrorCode
        {

            [global::ProtoBuf.ProtoEnum(Name = @"Success", Value = 0)]
            Success = 0,
            [global::ProtoBuf.ProtoEnum(Name = @"DataErr", Value = 1)]
            DataErr = 1,
            [global::ProtoBuf.ProtoEnum(Name = @"StateErr", Value = 2)]
            StateErr = 2
        }

        #region IExtensible Members

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {

            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }

    /// <summary>
    /// Carries State alone at tag 1, the same tag, type and format as State in SCRoleLvlingInfo.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"SCLvlingStateChange")]
    [global::System.Serializable]
    public class SCLvlingStateChange : global::ProtoBuf.IExtensible
    {

        private global::packet.PBLvlingState _State;
        private global::ProtoBuf.IExtension extensionObject;
        public SCLvlingStateChange() { }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"State", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PBLvlingState State
        {
            get { return _State; }
            set { _State = value; }

        }

        #region IExtensible Members

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {

            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #endregion
    }
}
