/*
 * Defines a protobuf-net reply of five required fields, CellID, Index, BuildingID, a result code
 * from the nested ErrorCode enum and a signed Time, mapped to tags 1 through 5 in declaration
 * order. Being required, each field is written even when it holds zero.
 */
using System;
using ProtoBuf;

namespace packet
{
	[Serializable, ProtoContract(Name="SCBuildingUpBack")]
	public class SCBuildingUpBack : IExtensible
	{
		private uint _CellID;
		
		private uint _Index;
		
		private uint _BuildingID;
		
		private ErrorCode _Code;
		
		/// <summary>
		/// Signed varint without zigzag, so a negative Time costs ten bytes while small positive
		/// values stay short.
		/// </summary>
		private long _Time;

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
		
		[ProtoMember(3, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="BuildingID")]
		public uint BuildingID
		{
			get
			{
				return this._BuildingID;
			}
			set
			{
				this._BuildingID = value;
			}
		}
		
		[ProtoMember(4, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="Code")]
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
		
		[ProtoMember(5, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="Time")]
		public long Time
		{
			get
			{
				return this._Time;
			}
			set
			{
				this._Time = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		/// <summary>
		/// Eight result codes numbered 0 to 7, of which only Success is 0; a reply whose Code is
		/// never set therefore defaults to Success and is sent as such.
		/// </summary>
		[ProtoContract(Name="ErrorCode")]
		public enum ErrorCode
		{
			[ProtoEnum(Name="Success", Value=0)]
			Success,
			[ProtoEnum(Name="BuildPosFull", Value=1)]
			BuildPosFull,
			[ProtoEnum(Name="BuildingStateErr", Value=2)]
			BuildingStateErr,
			[ProtoEnum(Name="BuildingMaxLvl", Value=3)]
			BuildingMaxLvl,
			[ProtoEnum(Name="ResNotEnough", Value=4)]
			ResNotEnough,
			[ProtoEnum(Name="CenterLvlNotEnough", Value=5)]
			CenterLvlNotEnough,
			[ProtoEnum(Name="ResBuildDataError", Value=6)]
			ResBuildDataError,
			[ProtoEnum(Name="BaseBuildDataError", Value=7)]
			BaseBuildDataError
		}
	}
}
