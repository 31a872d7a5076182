/*
 * Defines protobuf-net message contracts that carry a result code, an experience total, a combat
 * value with a display flag, granted items and resources, and lists of legion records. Each class
 * is a property bag: a private backing field and a public property tagged with a ProtoMember
 * number, plus an IExtensible slot so that fields this contract lacks survive a read and a later
 * write. PBLegionInfo is the record type that both SCGetLegionListBack and SCQueryLegionsBack hold
 * in repeated fields. SCGetItemInfo nests its own Param and Resource types. None of the classes
 * validate values; they hold whatever the serializer reads or the caller assigns.
 */
namespace packet
{
	using global::System;
	using global::System.Text;
	using global::System.Collections.Generic;
	using global::System.Net;
	using global::ProtoBuf;

	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "SCEquipPartBack")]
	public class SCEquipPartBack : global::ProtoBuf.IExtensible
	{
    /// <summary>
    /// Starts at ErrorCode.Success because that member is 0, so a newly constructed reply reports
    /// success until Code is assigned.
    /// </summary>
    private SCEquipPartBack.ErrorCode _Code = default(SCEquipPartBack.ErrorCode);

    /// <summary>
    /// Nested inside this message, so these numbers belong to SCEquipPartBack alone; the wire
    /// carries only the integer, and the ProtoEnum names matter for schema output, not for the
    /// encoded bytes.
    /// </summary>
    [ProtoBuf.ProtoContract(Name = "ErrorCode")]
    public enum ErrorCode
    {
        
        [global::ProtoBuf.ProtoEnum(Name = "Success", Value = 0)]
        Success = 0,
        
        [global::ProtoBuf.ProtoEnum(Name = "DataErr", Value = 1)]
        DataErr = 1,
        
        [global::ProtoBuf.ProtoEnum(Name = "RoleLvlNotEnough", Value = 2)]
        RoleLvlNotEnough = 2,
            
    }

    /// <summary>
    /// Required members are written even when they hold the default, so Success still goes out as
    /// tag 1 with value 0; TwosComplement here means a plain varint of the enum's integer value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "Code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public SCEquipPartBack.ErrorCode Code
    {
      get { return _Code; }
      set { _Code = value; }
    }

    /// <summary>
    /// Holds fields read from the wire that have no matching member in this contract; it stays null
    /// until protobuf-net asks for it with createIfMissing set to true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Passes the backing field by reference, so Extensible can create and store the extension
    /// object when first needed and return that same object on later calls.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "SCExpChange")]
	public class SCExpChange : global::ProtoBuf.IExtensible
	{
    /// <summary>
    /// Unsigned and varint encoded, so the size on the wire grows with the value: 100 fits in one
    /// byte while 300 needs two.
    /// </summary>
    private uint _Exp = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "Exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Exp
    {
      get { return _Exp; }
      set { _Exp = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "SCFightingChange")]
	public class SCFightingChange : global::ProtoBuf.IExtensible
	{
    /// <summary>
    /// A 64-bit unsigned total written as a varint; values up to 127 take one byte and the largest
    /// values take ten.
    /// </summary>
    private ulong _Fight = default(ulong);
    private bool _IsShowChange = default(bool);

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "Fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong Fight
    {
      get { return _Fight; }
      set { _Fight = value; }
    }

    /// <summary>
    /// A bool in the default format is a varint of 0 or 1; because the member is required, false is
    /// still written explicitly under tag 2.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "IsShowChange", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool IsShowChange
    {
      get { return _IsShowChange; }
      set { _IsShowChange = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "SCGetItemInfo")]
	public class SCGetItemInfo : global::ProtoBuf.IExtensible
	{
    private uint _Exp = default(uint);
    private uint _Gold = default(uint);
    private uint _Prestige = default(uint);
    /// <summary>
    /// Null by default, and its DefaultValue is also null, so protobuf-net leaves tag 6 off the
    /// wire when no Resource object is attached.
    /// </summary>
    private SCGetItemInfo.Resource _Res = default(SCGetItemInfo.Resource);

    /// <summary>
    /// One granted entry as an ID and Count pair; the same type fills both Items and Tanks, so only
    /// the list a Param sits in tells the two kinds apart.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = "Param")]
    public class Param : global::ProtoBuf.IExtensible
    {
      private uint _ID = default(uint);

      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint ID
      {
        get { return _ID; }
        set { _ID = value; }
      }

      private uint _Count = default(uint);

      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "Count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
    /// Read-only so the list instance is never replaced; protobuf-net appends each tag 4 element it
    /// reads to this existing list, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<SCGetItemInfo.Param> _Items = new global::System.Collections.Generic.List<SCGetItemInfo.Param>();
    [global::ProtoBuf.ProtoMember(4, Name = "Items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SCGetItemInfo.Param> Items
    {
      get { return _Items; }
    }

    /// <summary>
    /// Uses its own tag 5 while sharing the element type of Items, so entries from the two lists
    /// stay separate during a read.
    /// </summary>
    private readonly global::System.Collections.Generic.List<SCGetItemInfo.Param> _Tanks = new global::System.Collections.Generic.List<SCGetItemInfo.Param>();
    [global::ProtoBuf.ProtoMember(5, Name = "Tanks", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SCGetItemInfo.Param> Tanks
    {
      get { return _Tanks; }
    }

    /// <summary>
    /// Every field is optional with a zero default, so only non-zero amounts are written; a
    /// Resource with all five at zero becomes an empty sub-message, which reads back as an instance
    /// full of zeros rather than as a null Res.
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = "Resource")]
    public class Resource : global::ProtoBuf.IExtensible
    {
      private ulong _Iron = default(ulong);

      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "Iron", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(ulong))]
      public ulong Iron
      {
        get { return _Iron; }
        set { _Iron = value; }
      }

      private ulong _Nickel = default(ulong);

      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "Nickel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(ulong))]
      public ulong Nickel
      {
        get { return _Nickel; }
        set { _Nickel = value; }
      }

      private ulong _HeavyOil = default(ulong);

      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "HeavyOil", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(ulong))]
      public ulong HeavyOil
      {
        get { return _HeavyOil; }
        set { _HeavyOil = value; }
      }

      private ulong _DU = default(ulong);

      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "DU", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(ulong))]
      public ulong DU
      {
        get { return _DU; }
        set { _DU = value; }
      }

      private ulong _Amethyst = default(ulong);

      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = "Amethyst", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(ulong))]
      public ulong Amethyst
      {
        get { return _Amethyst; }
        set { _Amethyst = value; }
      }

      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Tag numbers, not declaration order, fix each field's identity: Exp, Gold and Prestige take
    /// tags 1 to 3 even though they are declared after the nested types. Being optional with a zero
    /// default, a zero is left off the wire and reads back as zero.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "Exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint Exp
    {
      get { return _Exp; }
      set { _Exp = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "Gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint Gold
    {
      get { return _Gold; }
      set { _Gold = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "Prestige", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint Prestige
    {
      get { return _Prestige; }
      set { _Prestige = value; }
    }

    /// <summary>
    /// Tag 6 is a length-prefixed sub-message; its presence or absence is what separates a null Res
    /// from an attached one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = "Res", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(SCGetItemInfo.Resource))]
    public SCGetItemInfo.Resource Res
    {
      get { return _Res; }
      set { _Res = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "PBLegionInfo")]
	public class PBLegionInfo : global::ProtoBuf.IExtensible
	{
    /// <summary>
    /// A 64-bit key carried as a varint; every member of this record is required, so all six tags
    /// are written for each entry of a list that holds it.
    /// </summary>
    private ulong _ID = default(ulong);
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong ID
    {
      get { return _ID; }
      set { _ID = value; }
    }

    private uint _Ranking = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "Ranking", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Ranking
    {
      get { return _Ranking; }
      set { _Ranking = value; }
    }

    /// <summary>
    /// Raw bytes rather than a string, so no text encoding is applied here; the code that fills or
    /// reads Name decides how the bytes map to text.
    /// </summary>
    private byte[] _Name = default(byte[]);
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] Name
    {
      get { return _Name; }
      set { _Name = value; }
    }

    private uint _MemCount = default(uint);
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = "MemCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint MemCount
    {
      get { return _MemCount; }
      set { _MemCount = value; }
    }

    private ulong _Fight = default(ulong);
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = "Fight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong Fight
    {
      get { return _Fight; }
      set { _Fight = value; }
    }

    private uint _Level = default(uint);
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = "Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Level
    {
      get { return _Level; }
      set { _Level = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "SCGetLegionListBack")]
	public class SCGetLegionListBack : global::ProtoBuf.IExtensible
	{
    /// <summary>
    /// Defaults to Success (0); NoChange is the only other value this reply defines.
    /// </summary>
    private SCGetLegionListBack.ErrorCode _Code = default(SCGetLegionListBack.ErrorCode);

    [ProtoBuf.ProtoContract(Name = "ErrorCode")]
    public enum ErrorCode
    {
        
        [global::ProtoBuf.ProtoEnum(Name = "Success", Value = 0)]
        Success = 0,
        
        [global::ProtoBuf.ProtoEnum(Name = "NoChange", Value = 1)]
        NoChange = 1,
            
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "Code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public SCGetLegionListBack.ErrorCode Code
    {
      get { return _Code; }
      set { _Code = value; }
    }

    /// <summary>
    /// Each PBLegionInfo is written as its own length-prefixed tag 2 entry; the getter exposes the
    /// same list instance, so callers add records to it before serialization.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PBLegionInfo> _LegionList = new global::System.Collections.Generic.List<PBLegionInfo>();
    [global::ProtoBuf.ProtoMember(2, Name = "LegionList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PBLegionInfo> LegionList
    {
      get { return _LegionList; }
    }

    /// <summary>
    /// Repeated 64-bit values with no packing option set, so each ID gets its own tag 3 and varint:
    /// three IDs write three tag-value pairs.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ulong> _ApplyList = new global::System.Collections.Generic.List<ulong>();
    [global::ProtoBuf.ProtoMember(3, Name = "ApplyList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<ulong> ApplyList
    {
      get { return _ApplyList; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = "SCQueryLegionsBack")]
	public class SCQueryLegionsBack : global::ProtoBuf.IExtensible
	{

    /// <summary>
    /// The only field of this reply; with no entries and no captured extension data, the message
    /// serializes to zero bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PBLegionInfo> _List = new global::System.Collections.Generic.List<PBLegionInfo>();
    [global::ProtoBuf.ProtoMember(1, Name = "List", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PBLegionInfo> List
    {
      get { return _List; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
