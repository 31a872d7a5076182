/*
 * Defines a protobuf-net reply with a CellID, an Index, a result code from a nested ErrorCode enum
 * and a signed SurplusTime, all four required and tagged 1 to 4.
 */
using System;
using ProtoBuf;

namespace packet
{
	[Serializable, ProtoContract(Name="SCBuildingUpQuickenByItemBack")]
	public class SCBuildingUpQuickenByItemBack : IExtensible
	{
		private uint _CellID;
		
		private uint _Index;
		
		private ErrorCode _Code;
		
		private long _SurplusTime;
		
		private IExtension extensionObject;
		
		[ProtoMember(1, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="CellID")]
		public uint CellID
		{
			get
			{
				return this._CellID;
			}
			set
			{
				this._CellID = value;
			}
		}
		
		[ProtoMember(2, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="Index")]
		public uint Index
		{
			get
			{
				return this._Index;
			}
			set
			{
				this._Index = value;
			}
		}
		
		[ProtoMember(3, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="Code")]
		public ErrorCode Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				this._Code = value;
			}
		}
		
		/// <summary>
		/// Sent as a plain varint of a signed 64-bit value, so 0 takes one byte and -1 takes ten.
		/// </summary>
		[ProtoMember(4, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="SurplusTime")]
		public long SurplusTime
		{
			get
			{
				return this._SurplusTime;
			}
			set
			{
				this._SurplusTime = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		/// <summary>
		/// Matches SCActionQuickenByItemBack.ErrorCode name for name and number for number, 0 to 4,
		/// yet is a separate type, so values move between the two only through a cast.
		/// </summary>
		[ProtoContract(Name="ErrorCode")]
		public enum ErrorCode
		{
			[ProtoEnum(Name="Success", Value=0)]
			Success,
			[ProtoEnum(Name="StateErr", Value=1)]
			StateErr,
			[ProtoEnum(Name="DataErr", Value=2)]
			DataErr,
			[ProtoEnum(Name="ItemCntErr", Value=3)]
			ItemCntErr,
			[ProtoEnum(Name="ItemTypeErr", Value=4)]
			ItemTypeErr
		}
	}
}
