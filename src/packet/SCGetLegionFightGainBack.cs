/*
 * Declares a protobuf-net message holding a repeated list of GainParam entries, each a pair of
 * required uints, Idx and Lvl. Each entry is written in list order as its own length-delimited
 * submessage under tag 1, and an empty list writes nothing.
 */
namespace packet
{
	using System;

	using System.Collections.Generic;

	using ProtoBuf;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SCGetLegionFightGainBack")]
	public class SCGetLegionFightGainBack : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The list is created once and never replaced because the property has no setter.
		/// protobuf-net adds decoded entries to this list, and callers add or clear items rather
		/// than assign a new list.
		/// </summary>
		private readonly List<SCGetLegionFightGainBack.GainParam> _Gains = new List<SCGetLegionFightGainBack.GainParam>();
		private global::ProtoBuf.IExtension extensionObject;

        public SCGetLegionFightGainBack() { }

		[global::ProtoBuf.ProtoMember(1, Name="Gains", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<SCGetLegionFightGainBack.GainParam> Gains
		{
            get { return _Gains; }
		}

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }


		[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="GainParam")]
		public class GainParam : global::ProtoBuf.IExtensible
		{
			
			
			private uint _Idx;
			private uint _Lvl;
			private global::ProtoBuf.IExtension extensionObject;

            public GainParam() { }

			/// <summary>
			/// Idx and Lvl are both written even when 0, since both are required.
			/// </summary>
			[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="Idx", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
			public uint Idx
			{
				get { return this._Idx; }
				set { this._Idx = value; }
			}

			[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="Lvl", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
			public uint Lvl
			{
				get { return this._Lvl; }
				set { this._Lvl = value; }
			}

            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		}
			
	}
	
}
