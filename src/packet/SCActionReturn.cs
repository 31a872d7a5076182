/*
 * Defines a protobuf-net message of two required fields, an unsigned Index under tag 1 and a
 * signed Time under tag 2.
 */
using System;
using ProtoBuf;

namespace packet
{
	[Serializable, ProtoContract(Name="SCActionReturn")]
	public class SCActionReturn : IExtensible
	{
		private uint _Index;
		
		private long _Time;

		private IExtension extensionObject;
		
		[ProtoMember(1, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="Index")]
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
		
		/// <summary>
		/// Encoded as a two's-complement varint, so a negative Time costs ten bytes instead of
		/// being zigzag-compressed.
		/// </summary>
		[ProtoMember(2, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="Time")]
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
	}
}
