/*
 * Defines a protobuf-net reply with a required ActIdx and a required result code drawn from its
 * nested three-value ErrorCode enum.
 */
using System;
using ProtoBuf;

namespace packet
{
	[Serializable, ProtoContract(Name="SCActionReturnBack")]
	public class SCActionReturnBack : IExtensible
	{
		private uint _ActIdx;
		
		private ErrorCode _Code;
		
		private IExtension extensionObject;
		
		[ProtoMember(1, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="ActIdx")]
		public uint ActIdx
		{
			get
			{
				return this._ActIdx;
			}
			set
			{
				this._ActIdx = value;
			}
		}
		
		[ProtoMember(2, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="Code")]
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
		/// Shares names and numbers with the first three values of SCActionQuickenBack.ErrorCode
		/// but is a distinct type, so a value of one needs an explicit cast to become the other.
		/// </summary>
		[ProtoContract(Name="ErrorCode")]
		public enum ErrorCode
		{
			[ProtoEnum(Name="Success", Value=0)]
			Success,
			[ProtoEnum(Name="DataErr", Value=1)]
			DataErr,
			[ProtoEnum(Name="StateErr", Value=2)]
			StateErr
		}
	}
}
