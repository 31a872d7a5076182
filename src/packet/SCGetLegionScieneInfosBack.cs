/*
 * Carries the legion science list and the role's donation counts as a protobuf-net message. Code
 * is tag 1, ScieneList repeats nested ScieneInfo messages on tag 2, and the optional DonationInfo
 * message sits on tag 3. ScieneList is built once and filled by the deserializer appending to it,
 * so an empty list puts nothing on the wire and reads back empty. Every scalar in the nested
 * messages is a required unsigned varint.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"SCGetLegionScieneInfosBack")]
	public partial class SCGetLegionScieneInfosBack : IExtensible
	{
		private uint _Code;
		private readonly List<ScieneInfo> _ScieneList = new List<ScieneInfo>();
		/// <summary>
		/// Starts as null, so a message without tag 3 leaves Donation null; DefaultValue(null) with
		/// IsRequired false keeps the serializer from writing it while it is null.
		/// </summary>
		private DonationInfo _Donation = null;
		[ProtoMember(1, IsRequired = true, Name=@"Code", DataFormat = DataFormat.TwosComplement)]
		public uint Code
		{
			get { return _Code; }
			set { _Code = value; }
		}
		[ProtoMember(2, Name=@"ScieneList", DataFormat = DataFormat.Default)]
		public List<ScieneInfo> ScieneList
		{
			get { return _ScieneList; }
		}
		/// <summary>
		/// Left out when the role has not donated today; the client checks it for null.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(null)]
		[ProtoMember(3, IsRequired = false, Name=@"Donation", DataFormat = DataFormat.Default)]
		public DonationInfo Donation
		{
			get { return _Donation; }
			set { _Donation = value; }
		}
		/// <summary>
		/// One legion science.
		/// </summary>
		[global::System.Serializable, ProtoContract(Name=@"ScieneInfo")]
		public partial class ScieneInfo : IExtensible
		{
			/// <summary>
			/// ID, Level and Exp go as tags 1 to 3 of each ScieneInfo, and the entries reach the
			/// wire in the order they stand in ScieneList.
			/// </summary>
			private uint _ID;
			private uint _Level;
			private uint _Exp;
			[ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
			public uint ID
			{
				get { return _ID; }
				set { _ID = value; }
			}
			[ProtoMember(2, IsRequired = true, Name=@"Level", DataFormat = DataFormat.TwosComplement)]
			public uint Level
			{
				get { return _Level; }
				set { _Level = value; }
			}
			[ProtoMember(3, IsRequired = true, Name=@"Exp", DataFormat = DataFormat.TwosComplement)]
			public uint Exp
			{
				get { return _Exp; }
				set { _Exp = value; }
			}
			private IExtension extensionObject;

			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
		/// <summary>
		/// How many times today the role donated each resource.
		/// </summary>
		[global::System.Serializable, ProtoContract(Name=@"DonationInfo")]
		public partial class DonationInfo : IExtensible
		{
			/// <summary>
			/// The five counts take tags 1 to 5 in the order shown; TwosComplement on a uint writes
			/// a plain varint, so a count under 128 takes one byte.
			/// </summary>
			private uint _AmethystCnt;
			private uint _IronCnt;
			private uint _HeavyOilCnt;
			private uint _NickelCnt;
			private uint _DUCnt;
			[ProtoMember(1, IsRequired = true, Name=@"AmethystCnt", DataFormat = DataFormat.TwosComplement)]
			public uint AmethystCnt
			{
				get { return _AmethystCnt; }
				set { _AmethystCnt = value; }
			}
			[ProtoMember(2, IsRequired = true, Name=@"IronCnt", DataFormat = DataFormat.TwosComplement)]
			public uint IronCnt
			{
				get { return _IronCnt; }
				set { _IronCnt = value; }
			}
			[ProtoMember(3, IsRequired = true, Name=@"HeavyOilCnt", DataFormat = DataFormat.TwosComplement)]
			public uint HeavyOilCnt
			{
				get { return _HeavyOilCnt; }
				set { _HeavyOilCnt = value; }
			}
			[ProtoMember(4, IsRequired = true, Name=@"NickelCnt", DataFormat = DataFormat.TwosComplement)]
			public uint NickelCnt
			{
				get { return _NickelCnt; }
				set { _NickelCnt = value; }
			}
			[ProtoMember(5, IsRequired = true, Name=@"DUCnt", DataFormat = DataFormat.TwosComplement)]
			public uint DUCnt
			{
				get { return _DUCnt; }
				set { _DUCnt = value; }
			}
			private IExtension extensionObject;

			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
		/// <summary>
		/// Keeps fields that map to no property so they can be written back; each nested message
		/// has its own store of this kind.
		/// </summary>
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
