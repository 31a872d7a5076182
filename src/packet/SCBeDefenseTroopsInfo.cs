/*
 * Lists garrison troops as repeated Param entries under field 1. Each Param has the same field
 * numbers and types as SCAddBeDefenseInfo, with DefenserInfo in field 2 where that message names
 * it Info. Field names are not encoded, so the two produce matching bytes.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// All garrison troops at this base, sent at login.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCBeDefenseTroopsInfo")]
	public partial class SCBeDefenseTroopsInfo : IExtensible
	{
		/// <summary>
		/// Never null; protobuf-net appends each decoded Param, so three troops arrive as three
		/// field-1 records and give Count 3.
		/// </summary>
		private readonly List<Param> _Info = new List<Param>();
		[ProtoMember(1, Name=@"Info", DataFormat = DataFormat.Default)]
		public List<Param> Info
		{
			get { return _Info; }
		}
		/// <summary>
		/// One garrison troop at this base.
		/// </summary>
		[global::System.Serializable, ProtoContract(Name=@"Param")]
		public partial class Param : IExtensible
		{
			private byte[] _Key;
			private byte[] _DefenserInfo;
			private PBDefenseState _State;
			/// <summary>
			/// A list inside each Param, filled the same way, so one entry may hold several
			/// PBTroopInfo.
			/// </summary>
			private readonly List<PBTroopInfo> _Troops = new List<PBTroopInfo>();
			[ProtoMember(1, IsRequired = true, Name=@"Key", DataFormat = DataFormat.Default)]
			public byte[] Key
			{
				get { return _Key; }
				set { _Key = value; }
			}
			[ProtoMember(2, IsRequired = true, Name=@"DefenserInfo", DataFormat = DataFormat.Default)]
			public byte[] DefenserInfo
			{
				get { return _DefenserInfo; }
				set { _DefenserInfo = value; }
			}
			[ProtoMember(3, IsRequired = true, Name=@"State", DataFormat = DataFormat.TwosComplement)]
			public PBDefenseState State
			{
				get { return _State; }
				set { _State = value; }
			}
			[ProtoMember(4, Name=@"Troops", DataFormat = DataFormat.Default)]
			public List<PBTroopInfo> Troops
			{
				get { return _Troops; }
			}
			private IExtension extensionObject;

			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
		/// <summary>
		/// The outer message keeps its own undeclared fields, separate from the ones each Param
		/// keeps.
		/// </summary>
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
