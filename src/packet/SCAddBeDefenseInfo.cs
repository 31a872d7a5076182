/*
 * Announces one garrison troop. Key, Info and State are required fields 1 to 3, and Troops is
 * repeated field 4.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// A troop of another role now garrisons this base.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCAddBeDefenseInfo")]
	public partial class SCAddBeDefenseInfo : IExtensible
	{
		private byte[] _Key;
		private byte[] _Info;
		private PBDefenseState _State;
		/// <summary>
		/// Read-only and created with the object, so it is never null; protobuf-net adds each
		/// decoded PBTroopInfo to it, and an empty list writes nothing.
		/// </summary>
		private readonly List<PBTroopInfo> _Troops = new List<PBTroopInfo>();
		[ProtoMember(1, IsRequired = true, Name=@"Key", DataFormat = DataFormat.Default)]
		public byte[] Key
		{
			get { return _Key; }
			set { _Key = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"Info", DataFormat = DataFormat.Default)]
		public byte[] Info
		{
			get { return _Info; }
			set { _Info = value; }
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
}
