/*
 * Defines a protobuf-net reply with a required CellID, Index and result code, the code coming from
 * a nested four-value ErrorCode enum.
 */
using System;
using ProtoBuf;

namespace packet
{
	[Serializable, ProtoContract(Name="SCBuildingUpQuickenBack")]
	public class SCBuildingUpQuickenBack : IExtensible
	{
		private uint _CellID;
		
		private uint _Index;
		
		/// <summary>
		/// Defaults to 0, which is Success, until assigned; as a required field it is written even
		/// when it holds Success.
		/// </summary>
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

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		/// <summary>
		/// GoldNotEnough is 3 here as in SCActionQuickenBack, but StateError is 1 here where
		/// StateErr is 2 there, so each enum has to be handled on its own numbers.
		/// </summary>
		[ProtoContract(Name="ErrorCode")]
		public enum ErrorCode
		{
			[ProtoEnum(Name="Success", Value=0)]
			Success,
			[ProtoEnum(Name="StateError", Value=1)]
			StateError,
			[ProtoEnum(Name="DataErr", Value=2)]
			DataErr,
			[ProtoEnum(Name="GoldNotEnough", Value=3)]
			GoldNotEnough
		}
	}
}
