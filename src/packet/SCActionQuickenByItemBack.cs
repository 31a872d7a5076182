/*
 * Defines a protobuf-net reply carrying an Index, a result code from a nested ErrorCode enum and a
 * signed SurplusTime, all required.
 */
using System;
using ProtoBuf;

namespace packet
{
	[Serializable, ProtoContract(Name="SCActionQuickenByItemBack")]
	public class SCActionQuickenByItemBack : IExtensible
	{
		private uint _Index;
		
		private ErrorCode _Code;
		
		private long _SurplusTime;
		
		private IExtension extensionObject;
		
		/// <summary>
		/// Tags in this contract start at 2 and tag 1 is not used; the numbers must match the peer,
		/// so they cannot be shifted down to start at 1.
		/// </summary>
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
		/// This ErrorCode is separate from the other messages' enums and numbers shared names
		/// differently: DataErr is 2 here but 1 in SCActionQuickenBack, so codes cannot be compared
		/// across the two by value.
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
