/*
 * Sends a batch of boss hp changes as repeated nested SyncParam messages under tag 1, each with
 * total hp, current hp, the hurt dealt and whether this role dealt it. Entries keep the order they
 * had on the wire.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"SCSyncBossHp")]
	public partial class SCSyncBossHp : IExtensible
	{
		/// <summary>
		/// Created once and never replaced: Params has no setter, so protobuf-net appends decoded
		/// entries to this list; it is never null, and an empty list sends no field 1 at all.
		/// </summary>
		private readonly List<SyncParam> _Params = new List<SyncParam>();
		[ProtoMember(1, Name=@"Params", DataFormat = DataFormat.Default)]
		public List<SyncParam> Params
		{
			get { return _Params; }
		}
		/// <summary>
		/// One boss hp change; Self when this role dealt the hurt.
		/// </summary>
		[global::System.Serializable, ProtoContract(Name=@"SyncParam")]
		public partial class SyncParam : IExtensible
		{
			private ulong _TotalHp;
			private ulong _CurHp;
			/// <summary>
			/// Hurt travels on its own rather than being derived from CurHp, so nothing here ties
			/// it to the drop in hp.
			/// </summary>
			private ulong _Hurt;
			private bool _Self;
			[ProtoMember(1, IsRequired = true, Name=@"TotalHp", DataFormat = DataFormat.TwosComplement)]
			public ulong TotalHp
			{
				get { return _TotalHp; }
				set { _TotalHp = value; }
			}
			[ProtoMember(2, IsRequired = true, Name=@"CurHp", DataFormat = DataFormat.TwosComplement)]
			public ulong CurHp
			{
				get { return _CurHp; }
				set { _CurHp = value; }
			}
			[ProtoMember(3, IsRequired = true, Name=@"Hurt", DataFormat = DataFormat.TwosComplement)]
			public ulong Hurt
			{
				get { return _Hurt; }
				set { _Hurt = value; }
			}
			/// <summary>
			/// Self is a bool, written as varint 0 or 1.
			/// </summary>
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
