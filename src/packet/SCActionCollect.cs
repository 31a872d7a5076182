/*
 * Defines a protobuf-net message of an Index, a ResID, two optional unsigned values X and Y, a
 * nested Resource block, a Load value and a signed SurplusTime. The outer message holds a
 * reference to one Resource, which is written as its own length-delimited sub-message under tag 5.
 * Both the outer and the nested contract keep an extension object, so unrecognized fields at
 * either level are preserved on a read-then-write round trip.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace packet
{
	[Serializable, ProtoContract(Name="SCActionCollect")]
	public class SCActionCollect : IExtensible
	{
		private uint _Index;
		
		private ulong _ResID;
		
		/// <summary>
		/// Initialized to 0 to match its DefaultValue, so a 0 is omitted when serializing and a
		/// missing tag 3 reads back as 0; Y behaves the same under tag 4.
		/// </summary>
		private uint _X = 0u;
		
		private uint _Y = 0u;
		
		/// <summary>
		/// Has no initializer, so it holds only what is assigned or decoded from tag 5 and is null
		/// in a new instance.
		/// </summary>
		private Resource _Res;
		
		private ulong _Load;
		
		/// <summary>
		/// Signed but sent as a plain varint rather than zigzag, so a small positive value takes
		/// one or two bytes while -1 takes ten.
		/// </summary>
		private long _SurplusTime;
		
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
		
		[ProtoMember(2, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="ResID")]
		public ulong ResID
		{
			get
			{
				return this._ResID;
			}
			set
			{
				this._ResID = value;
			}
		}
		
		[DefaultValue(0L)]
		[ProtoMember(3, IsRequired=false, DataFormat=DataFormat.TwosComplement, Name="X")]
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
		
		[DefaultValue(0L)]
		[ProtoMember(4, IsRequired=false, DataFormat=DataFormat.TwosComplement, Name="Y")]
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
		
		[ProtoMember(5, IsRequired=true, DataFormat=DataFormat.Default, Name="Res")]
		public Resource Res
		{
			get
			{
				return this._Res;
			}
			set
			{
				this._Res = value;
			}
		}
		
		[ProtoMember(6, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="Load")]
		public ulong Load
		{
			get
			{
				return this._Load;
			}
			set
			{
				this._Load = value;
			}
		}
		
		[ProtoMember(7, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="SurplusTime")]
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

		/// <summary>
		/// With createIfMissing true this lazily creates the buffer for unrecognized fields; with
		/// false it returns the existing one, which may be null.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		/// <summary>
		/// Numbers its own tags from 1, independent of the outer message, so Iron's tag 1 does not
		/// clash with Index's tag 1.
		/// </summary>
		[Serializable, ProtoContract(Name="Resource")]
		public class Resource : IExtensible
		{
			private ulong _Iron;
			
			private ulong _Nickel;
			
			private ulong _HeavyOil;
			
			private ulong _DU;
			
			private ulong _Amethyst;

			private IExtension extensionObject;
			
			/// <summary>
			/// All five amounts are required, so each is written even when zero; a Resource with
			/// every amount at 0 still carries five tagged varints.
			/// </summary>
			[ProtoMember(1, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="Iron")]
			public ulong Iron
			{
				get
				{
					return this._Iron;
				}
				set
				{
					this._Iron = value;
				}
			}
			
			[ProtoMember(2, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="Nickel")]
			public ulong Nickel
			{
				get
				{
					return this._Nickel;
				}
				set
				{
					this._Nickel = value;
				}
			}
			
			[ProtoMember(3, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="HeavyOil")]
			public ulong HeavyOil
			{
				get
				{
					return this._HeavyOil;
				}
				set
				{
					this._HeavyOil = value;
				}
			}
			
			[ProtoMember(4, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="DU")]
			public ulong DU
			{
				get
				{
					return this._DU;
				}
				set
				{
					this._DU = value;
				}
			}
			
			[ProtoMember(5, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="Amethyst")]
			public ulong Amethyst
			{
				get
				{
					return this._Amethyst;
				}
				set
				{
					this._Amethyst = value;
				}
			}

			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{
				return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
			}
		}
	}
}
