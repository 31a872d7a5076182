/*
 * Defines protobuf-net message contracts for gift exchange results, a gold total, item use,
 * joining a legion, handling a legion applicant, kicking, leadership transfer, promotion, vice
 * resignation and login. Most classes pair a required result Code with an ErrorCode enum nested
 * inside that class; some add a required ID or RoleID, two time strings or optional session text.
 * Every class keeps an extension slot through IExtensible, so fields this contract lacks are kept
 * across a read and a later write. Because each ErrorCode is scoped to its own class, the same
 * member name can carry different numbers in different replies.
 */
namespace packet
{
	using global::System;
	using global::System.Text;
	using global::System.Collections.Generic;
	using global::System.Net;
	using global::ProtoBuf;

	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "SCGiftsExchangeBack")]
	public class SCGiftsExchangeBack : global::ProtoBuf.IExtensible
	{
    /// <summary>
    /// Initialised to Success, the 0 member, so a reply whose Code was never set reads as success.
    /// </summary>
    private SCGiftsExchangeBack.ErrorCode _Code = default(SCGiftsExchangeBack.ErrorCode);

    /// <summary>
    /// The codes run 0 to 6 without gaps; only the integer travels, so renumbering a member changes
    /// what the other side decodes, while renaming one does not.
    /// </summary>
    [ProtoBuf.ProtoContract(Name = "ErrorCode")]
    public enum ErrorCode
    {
        
        [global::ProtoBuf.ProtoEnum(Name = "Success", Value = 0)]
        Success = 0,
        
        [global::ProtoBuf.ProtoEnum(Name = "Invalid", Value = 1)]
        Invalid = 1,
        
        [global::ProtoBuf.ProtoEnum(Name = "Overdue", Value = 2)]
        Overdue = 2,
        
        [global::ProtoBuf.ProtoEnum(Name = "Used", Value = 3)]
        Used = 3,
        
        [global::ProtoBuf.ProtoEnum(Name = "NotBegin", Value = 4)]
        NotBegin = 4,
        
        [global::ProtoBuf.ProtoEnum(Name = "DataErr", Value = 5)]
        DataErr = 5,
        
        [global::ProtoBuf.ProtoEnum(Name = "UseSome", Value = 6)]
        UseSome = 6,
            
    }

    /// <summary>
    /// Required, so the code is written even for Success; the enum goes out as a varint of its
    /// integer, for example Used as 3.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "Code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public SCGiftsExchangeBack.ErrorCode Code
    {
      get { return _Code; }
      set { _Code = value; }
    }

    /// <summary>
    /// Strings are written as UTF-8 bytes behind a length prefix; the time text is carried exactly
    /// as given and is not parsed or validated here.
    /// </summary>
    private string _BeginTime = default(string);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "BeginTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string BeginTime
    {
      get { return _BeginTime; }
      set { _BeginTime = value; }
    }

    /// <summary>
    /// Same form as BeginTime under tag 3; nothing in this class checks that it falls after
    /// BeginTime.
    /// </summary>
    private string _EndTime = default(string);
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "EndTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string EndTime
    {
      get { return _EndTime; }
      set { _EndTime = value; }
    }

    /// <summary>
    /// Stores wire fields with no matching member here, created only when protobuf-net asks with
    /// createIfMissing set to true, so unknown data round-trips through this object.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "SCGoldChange")]
	public class SCGoldChange : global::ProtoBuf.IExtensible
	{
    /// <summary>
    /// Unlike the uint Gold in SCGetItemInfo, this one is 64-bit, so totals above 4294967295 fit
    /// without wrapping.
    /// </summary>
    private ulong _Gold = default(ulong);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "Gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong Gold
    {
      get { return _Gold; }
      set { _Gold = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "SCItemUseBack")]
	public class SCItemUseBack : global::ProtoBuf.IExtensible
	{
    /// <summary>
    /// ID takes tag 1 and Code tag 2 here, the reverse of replies that hold only a Code under tag
    /// 1, so tag numbers must be read class by class.
    /// </summary>
    private uint _ID = default(uint);

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint ID
    {
      get { return _ID; }
      set { _ID = value; }
    }

    private SCItemUseBack.ErrorCode _Code = default(SCItemUseBack.ErrorCode);

    /// <summary>
    /// Values run 0, 1 and then 3 to 8; no member is assigned 2, so these integers cannot be used
    /// as a dense array index.
    /// </summary>
    [ProtoBuf.ProtoContract(Name = "ErrorCode")]
    public enum ErrorCode
    {
        
        [global::ProtoBuf.ProtoEnum(Name = "Success", Value = 0)]
        Success = 0,
        
        [global::ProtoBuf.ProtoEnum(Name = "NotEnough", Value = 1)]
        NotEnough = 1,
        
        [global::ProtoBuf.ProtoEnum(Name = "LeginDefErr", Value = 3)]
        LeginDefErr = 3,
        
        [global::ProtoBuf.ProtoEnum(Name = "ActionErr", Value = 4)]
        ActionErr = 4,
        
        [global::ProtoBuf.ProtoEnum(Name = "DataErr", Value = 5)]
        DataErr = 5,
        
        [global::ProtoBuf.ProtoEnum(Name = "LvlErr", Value = 6)]
        LvlErr = 6,
        
        [global::ProtoBuf.ProtoEnum(Name = "NotFountRoleUse", Value = 7)]
        NotFountRoleUse = 7,
        
        [global::ProtoBuf.ProtoEnum(Name = "NotFountRoleGive", Value = 8)]
        NotFountRoleGive = 8,
            
    }

    /// <summary>
    /// Required and varint encoded; with NotFountRoleGive the value byte after the tag is 8.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "Code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public SCItemUseBack.ErrorCode Code
    {
      get { return _Code; }
      set { _Code = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "SCJoinLegionBack")]
	public class SCJoinLegionBack : global::ProtoBuf.IExtensible
	{
    /// <summary>
    /// A 64-bit ID under tag 1, sent alongside the result Code under tag 2.
    /// </summary>
    private ulong _ID = default(ulong);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong ID
    {
      get { return _ID; }
      set { _ID = value; }
    }

    private SCJoinLegionBack.ErrorCode _Code = default(SCJoinLegionBack.ErrorCode);

    /// <summary>
    /// Six codes numbered 0 to 5, independent of the numbering in the other ErrorCode enums in
    /// these messages.
    /// </summary>
    [ProtoBuf.ProtoContract(Name = "ErrorCode")]
    public enum ErrorCode
    {
        
        [global::ProtoBuf.ProtoEnum(Name = "Success", Value = 0)]
        Success = 0,
        
        [global::ProtoBuf.ProtoEnum(Name = "Wait", Value = 1)]
        Wait = 1,
        
        [global::ProtoBuf.ProtoEnum(Name = "ConNotEnough", Value = 2)]
        ConNotEnough = 2,
        
        [global::ProtoBuf.ProtoEnum(Name = "NotExist", Value = 3)]
        NotExist = 3,
        
        [global::ProtoBuf.ProtoEnum(Name = "Joined", Value = 4)]
        Joined = 4,
        
        [global::ProtoBuf.ProtoEnum(Name = "Full", Value = 5)]
        Full = 5,
            
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "Code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public SCJoinLegionBack.ErrorCode Code
    {
      get { return _Code; }
      set { _Code = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "SCLegionApplyOpBack")]
	public class SCLegionApplyOpBack : global::ProtoBuf.IExtensible
	{
    /// <summary>
    /// RoleID is a 64-bit varint under tag 1, paired with the result Code under tag 2.
    /// </summary>
    private ulong _RoleID = default(ulong);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "RoleID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong RoleID
    {
      get { return _RoleID; }
      set { _RoleID = value; }
    }

    private SCLegionApplyOpBack.ErrorCode _Code = default(SCLegionApplyOpBack.ErrorCode);

    /// <summary>
    /// DataErr is 4 here while SCLegionKickBack.ErrorCode.DataErr is 3, so comparing codes across
    /// reply types by number gives wrong answers.
    /// </summary>
    [ProtoBuf.ProtoContract(Name = "ErrorCode")]
    public enum ErrorCode
    {
        
        [global::ProtoBuf.ProtoEnum(Name = "Success", Value = 0)]
        Success = 0,
        
        [global::ProtoBuf.ProtoEnum(Name = "PowerNotEnough", Value = 1)]
        PowerNotEnough = 1,
        
        [global::ProtoBuf.ProtoEnum(Name = "MemCountFull", Value = 2)]
        MemCountFull = 2,
        
        [global::ProtoBuf.ProtoEnum(Name = "ApplierFilure", Value = 3)]
        ApplierFilure = 3,
        
        [global::ProtoBuf.ProtoEnum(Name = "DataErr", Value = 4)]
        DataErr = 4,
            
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "Code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public SCLegionApplyOpBack.ErrorCode Code
    {
      get { return _Code; }
      set { _Code = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "SCLegionKickBack")]
	public class SCLegionKickBack : global::ProtoBuf.IExtensible
	{
    /// <summary>
    /// The Code is the only field; with Success (0) it is still written, because it is required, as
    /// tag 1 followed by a zero varint.
    /// </summary>
    private SCLegionKickBack.ErrorCode _Code = default(SCLegionKickBack.ErrorCode);

    [ProtoBuf.ProtoContract(Name = "ErrorCode")]
    public enum ErrorCode
    {
        
        [global::ProtoBuf.ProtoEnum(Name = "Success", Value = 0)]
        Success = 0,
        
        [global::ProtoBuf.ProtoEnum(Name = "PowNotEnough", Value = 1)]
        PowNotEnough = 1,
        
        [global::ProtoBuf.ProtoEnum(Name = "MemNotExist", Value = 2)]
        MemNotExist = 2,
        
        [global::ProtoBuf.ProtoEnum(Name = "DataErr", Value = 3)]
        DataErr = 3,
            
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "Code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public SCLegionKickBack.ErrorCode Code
    {
      get { return _Code; }
      set { _Code = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "SCLegionTransferLeaderBack")]
	public class SCLegionTransferLeaderBack : global::ProtoBuf.IExtensible
	{
    private SCLegionTransferLeaderBack.ErrorCode _Code = default(SCLegionTransferLeaderBack.ErrorCode);

    /// <summary>
    /// NotLeader is 1 here as in the promotion and resignation replies, but DataErr is 3 here and 4
    /// in SCLegionPromotionBack, so casting between these enum types by number can misname a code.
    /// </summary>
    [ProtoBuf.ProtoContract(Name = "ErrorCode")]
    public enum ErrorCode
    {
        
        [global::ProtoBuf.ProtoEnum(Name = "Success", Value = 0)]
        Success = 0,
        
        [global::ProtoBuf.ProtoEnum(Name = "NotLeader", Value = 1)]
        NotLeader = 1,
        
        [global::ProtoBuf.ProtoEnum(Name = "ToRoleNotExist", Value = 2)]
        ToRoleNotExist = 2,
        
        [global::ProtoBuf.ProtoEnum(Name = "DataErr", Value = 3)]
        DataErr = 3,
            
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "Code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public SCLegionTransferLeaderBack.ErrorCode Code
    {
      get { return _Code; }
      set { _Code = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "SCLegionPromotionBack")]
	public class SCLegionPromotionBack : global::ProtoBuf.IExtensible
	{
    /// <summary>
    /// Defaults to Success, so an unset reply is written as tag 1 with value 0.
    /// </summary>
    private SCLegionPromotionBack.ErrorCode _Code = default(SCLegionPromotionBack.ErrorCode);

    /// <summary>
    /// Adds ViceLeaderFull at 3, which moves DataErr to 4 in this enum.
    /// </summary>
    [ProtoBuf.ProtoContract(Name = "ErrorCode")]
    public enum ErrorCode
    {
        
        [global::ProtoBuf.ProtoEnum(Name = "Success", Value = 0)]
        Success = 0,
        
        [global::ProtoBuf.ProtoEnum(Name = "NotLeader", Value = 1)]
        NotLeader = 1,
        
        [global::ProtoBuf.ProtoEnum(Name = "MemNotExist", Value = 2)]
        MemNotExist = 2,
        
        [global::ProtoBuf.ProtoEnum(Name = "ViceLeaderFull", Value = 3)]
        ViceLeaderFull = 3,
        
        [global::ProtoBuf.ProtoEnum(Name = "DataErr", Value = 4)]
        DataErr = 4,
            
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "Code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public SCLegionPromotionBack.ErrorCode Code
    {
      get { return _Code; }
      set { _Code = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "SCLegionResignViceBack")]
	public class SCLegionResignViceBack : global::ProtoBuf.IExtensible
	{
    private SCLegionResignViceBack.ErrorCode _Code = default(SCLegionResignViceBack.ErrorCode);

    /// <summary>
    /// Same numbers as SCLegionTransferLeaderBack's codes, except that 2 is named MemNotExist
    /// instead of ToRoleNotExist.
    /// </summary>
    [ProtoBuf.ProtoContract(Name = "ErrorCode")]
    public enum ErrorCode
    {
        
        [global::ProtoBuf.ProtoEnum(Name = "Success", Value = 0)]
        Success = 0,
        
        [global::ProtoBuf.ProtoEnum(Name = "NotLeader", Value = 1)]
        NotLeader = 1,
        
        [global::ProtoBuf.ProtoEnum(Name = "MemNotExist", Value = 2)]
        MemNotExist = 2,
        
        [global::ProtoBuf.ProtoEnum(Name = "DataErr", Value = 3)]
        DataErr = 3,
            
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "Code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public SCLegionResignViceBack.ErrorCode Code
    {
      get { return _Code; }
      set { _Code = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "SCLoginBack")]
	public class SCLoginBack : global::ProtoBuf.IExtensible
	{
    /// <summary>
    /// Starts at Success (0), so a reply only reports a failure once Code is set to one of the
    /// non-zero members.
    /// </summary>
    private SCLoginBack.ErrorCode _Code = default(SCLoginBack.ErrorCode);

    /// <summary>
    /// Ten codes, 0 through 9, in one contiguous range.
    /// </summary>
    [ProtoBuf.ProtoContract(Name = "ErrorCode")]
    public enum ErrorCode
    {
        
        [global::ProtoBuf.ProtoEnum(Name = "Success", Value = 0)]
        Success = 0,
        
        [global::ProtoBuf.ProtoEnum(Name = "ActIsEmpty", Value = 1)]
        ActIsEmpty = 1,
        
        [global::ProtoBuf.ProtoEnum(Name = "PwdIsEmpty", Value = 2)]
        PwdIsEmpty = 2,
        
        [global::ProtoBuf.ProtoEnum(Name = "ActNotExist", Value = 3)]
        ActNotExist = 3,
        
        [global::ProtoBuf.ProtoEnum(Name = "PsdIsError", Value = 4)]
        PsdIsError = 4,
        
        [global::ProtoBuf.ProtoEnum(Name = "IsOnLine", Value = 5)]
        IsOnLine = 5,
        
        [global::ProtoBuf.ProtoEnum(Name = "SessionInvalid", Value = 6)]
        SessionInvalid = 6,
        
        [global::ProtoBuf.ProtoEnum(Name = "Frozen", Value = 7)]
        Frozen = 7,
        
        [global::ProtoBuf.ProtoEnum(Name = "VerificationErr", Value = 8)]
        VerificationErr = 8,
        
        [global::ProtoBuf.ProtoEnum(Name = "VersionErr", Value = 9)]
        VersionErr = 9,
            
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "Code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public SCLoginBack.ErrorCode Code
    {
      get { return _Code; }
      set { _Code = value; }
    }

    /// <summary>
    /// Starts as an empty string rather than null, and the matching DefaultValue of empty lets
    /// protobuf-net omit tag 2 when nothing was set; a read that finds no tag 2 leaves it empty
    /// because the initializer runs when the object is constructed.
    /// </summary>
    private string _Session = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "Session", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Session
    {
      get { return _Session; }
      set { _Session = value; }
    }
    /// <summary>
    /// Optional tag 3 with the same empty-string default handling as Session: an empty value is not
    /// written and reads back as empty.
    /// </summary>
    private string _Ex = string.Empty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "Ex", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Ex
    {
      get { return _Ex; }
      set { _Ex = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Declares no members, so it serializes to an empty message unless extension data captured
	/// during an earlier read is written back out.
	/// </summary>
	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "SCLoginOver")]
	public class SCLoginOver : global::ProtoBuf.IExtensible
	{
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
