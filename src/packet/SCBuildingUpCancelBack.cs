/*
 * Defines a protobuf-net reply with a CellID, an Index, a BuildingID and a result code, all
 * required, using its own three-value ErrorCode enum.
 */
using System;
using ProtoBuf;

namespace packet
{
	[Serializable, ProtoContract(Name="SCBuildingUpCancelBack")]
	public class SCBuildingUpCancelBack : IExtensible
	{
		private uint _CellID;
		
		private uint _Index;
		
		private uint _BuildingID;
		
		private ErrorCode _Code;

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

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		/// <summary>
		/// Spells its values DataError and StateError and numbers them 1 and 2, whereas
		/// SCBuildingUpQuickenBack.ErrorCode has StateError as 1, so the name alone does not give
		/// the wire number.
		/// </summary>
		[ProtoContract(Name="ErrorCode")]
		public enum ErrorCode
		{
			[ProtoEnum(Name="Success", Value=0)]
			Success,
			[ProtoEnum(Name="DataError", Value=1)]
			DataError,
			[ProtoEnum(Name="StateError", Value=2)]
			StateError
		}
	}
}
