/*
 * Holds a list of BroadcastParam lines under repeated field 1. Each line has a Time string, a
 * BType number, a repeated list of byte arrays and a Self flag, and Time, BType and Self are
 * required.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"SCBroadcastBossFightText")]
	public partial class SCBroadcastBossFightText : IExtensible
	{
		/// <summary>
		/// Never null; decoded lines are appended in the order they are read, so index 0 is the
		/// first record on the wire.
		/// </summary>
		private readonly List<BroadcastParam> _Params = new List<BroadcastParam>();
		[ProtoMember(1, Name=@"Params", DataFormat = DataFormat.Default)]
		public List<BroadcastParam> Params
		{
			get { return _Params; }
		}
		/// <summary>
		/// One line of the boss fight record; BType is the text kind, Param its UTF-8 arguments.
		/// </summary>
		[global::System.Serializable, ProtoContract(Name=@"BroadcastParam")]
		public partial class BroadcastParam : IExtensible
		{
			private string _Time;
			private uint _BType;
			/// <summary>
			/// Each array is its own field-3 record (key 0x1A), so two arguments give two records
			/// and Count 2; an empty list writes none.
			/// </summary>
			private readonly List<byte[]> _Param = new List<byte[]>();
			/// <summary>
			/// A required bool, so false is still written, as 0x20 0x00.
			/// </summary>
			private bool _Self;
			[ProtoMember(1, IsRequired = true, Name=@"Time", DataFormat = DataFormat.Default)]
			public string Time
			{
				get { return _Time; }
				set { _Time = value; }
			}
			[ProtoMember(2, IsRequired = true, Name=@"BType", DataFormat = DataFormat.TwosComplement)]
			public uint BType
			{
				get { return _BType; }
				set { _BType = value; }
			}
			[ProtoMember(3, Name=@"Param", DataFormat = DataFormat.Default)]
			public List<byte[]> Param
			{
				get { return _Param; }
			}
			[ProtoMember(4, IsRequired = true, Name=@"Self", DataFormat = DataFormat.Default)]
			public bool Self
			{
				get { return _Self; }
				set { _Self = value; }
			}
			private IExtension extensionObject;

			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
