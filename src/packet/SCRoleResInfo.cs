/*
 * Groups three nested Resource messages and one unsigned total into a protobuf-net message.
 * Resource is a reusable block of five unsigned 64-bit amounts, so Res, Output and Volume share
 * one layout. Each Resource is written as a length-delimited sub-message under its own field
 * number, and every field at both levels is required.
 */
using System;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// Login snapshot of the role's resources: owned, hourly output, depot volume and the protected amount.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCRoleResInfo")]
	public partial class SCRoleResInfo : IExtensible
	{
		/// <summary>
		/// These three references start null because the class creates no Resource itself; after
		/// deserialization they hold whatever sub-messages the payload carried.
		/// </summary>
		private Resource _Res;
		private Resource _Output;
		private Resource _Volume;
		/// <summary>
		/// Storehouse is a bare ulong, not a Resource, so it carries one amount rather than five.
		/// </summary>
		private ulong _Storehouse;
		[ProtoMember(1, IsRequired = true, Name=@"Res", DataFormat = DataFormat.Default)]
		public Resource Res
		{
			get { return _Res; }
			set { _Res = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"Output", DataFormat = DataFormat.Default)]
		public Resource Output
		{
			get { return _Output; }
			set { _Output = value; }
		}
		[ProtoMember(3, IsRequired = true, Name=@"Volume", DataFormat = DataFormat.Default)]
		public Resource Volume
		{
			get { return _Volume; }
			set { _Volume = value; }
		}
		[ProtoMember(4, IsRequired = true, Name=@"Storehouse", DataFormat = DataFormat.TwosComplement)]
		public ulong Storehouse
		{
			get { return _Storehouse; }
			set { _Storehouse = value; }
		}
		/// <summary>
		/// An amount of each resource.
		/// </summary>
		[global::System.Serializable, ProtoContract(Name=@"Resource")]
		public partial class Resource : IExtensible
		{
			/// <summary>
			/// Unsigned 64-bit varints: an amount of 1,000,000 takes three bytes, and the largest
			/// ulong takes ten.
			/// </summary>
			private ulong _Iron;
			private ulong _Nickel;
			private ulong _HeavyOil;
			private ulong _DU;
			private ulong _Amethyst;
			[ProtoMember(1, IsRequired = true, Name=@"Iron", DataFormat = DataFormat.TwosComplement)]
			public ulong Iron
			{
				get { return _Iron; }
				set { _Iron = value; }
			}
			[ProtoMember(2, IsRequired = true, Name=@"Nickel", DataFormat = DataFormat.TwosComplement)]
			public ulong Nickel
			{
				get { return _Nickel; }
				set { _Nickel = value; }
			}
			[ProtoMember(3, IsRequired = true, Name=@"HeavyOil", DataFormat = DataFormat.TwosComplement)]
			public ulong HeavyOil
			{
				get { return _HeavyOil; }
				set { _HeavyOil = value; }
			}
			[ProtoMember(4, IsRequired = true, Name=@"DU", DataFormat = DataFormat.TwosComplement)]
			public ulong DU
			{
				get { return _DU; }
				set { _DU = value; }
			}
			[ProtoMember(5, IsRequired = true, Name=@"Amethyst", DataFormat = DataFormat.TwosComplement)]
			public ulong Amethyst
			{
				get { return _Amethyst; }
				set { _Amethyst = value; }
			}
			/// <summary>
			/// Keeps unknown fields of each sub-message for round-tripping.
			/// </summary>
			private IExtension extensionObject;

			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
