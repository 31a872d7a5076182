/*
 * Defines a protobuf-net message with a name held as raw bytes, two unsigned values X and Y and a
 * signed Time, all four required and tagged 1 to 4.
 */
using System;
using ProtoBuf;

namespace packet
{
	[Serializable, ProtoContract(Name="SCAttackAlarm")]
	public class SCAttackAlarm : IExtensible
	{
		/// <summary>
		/// Kept as raw bytes rather than a string, so the deserializer does no text decoding and
		/// the receiver chooses how to turn them into text; it is null until assigned or decoded.
		/// </summary>
		private byte[] _AtkerName;
		
		private uint _X;
		
		private uint _Y;
		
		private long _Time;

		private IExtension extensionObject;
		
		[ProtoMember(1, IsRequired=true, DataFormat=DataFormat.Default, Name="AtkerName")]
		public byte[] AtkerName
		{
			get
			{
				return this._AtkerName;
			}
			set
			{
				this._AtkerName = value;
			}
		}
		
		[ProtoMember(2, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="X")]
		public uint X
		{
			get
			{
				return this._X;
			}
			set
			{
				this._X = value;
			}
		}
		
		[ProtoMember(3, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="Y")]
		public uint Y
		{
			get
			{
				return this._Y;
			}
			set
			{
				this._Y = value;
			}
		}
		
		[ProtoMember(4, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="Time")]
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
