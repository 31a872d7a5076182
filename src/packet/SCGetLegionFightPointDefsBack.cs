/*
 * Declares a protobuf-net message nested three levels deep. The top message has a repeated list of
 * DefParam, two byte-array names and a uint Score. Each DefParam has names, a head id, a ulong
 * Fight value and a repeated list of TroopParam, and each TroopParam is three uints: Pos, ID and
 * Count. Lists are encoded as repeated submessages under their tag, and every scalar is marked
 * required, so it is written even at its default.
 */
namespace packet
{
	using System;

	using System.Collections.Generic;

	using ProtoBuf;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SCGetLegionFightPointDefsBack")]
	public class SCGetLegionFightPointDefsBack : global::ProtoBuf.IExtensible
	{
        /// <summary>
        /// The Def list is built at construction and has no setter. Decoding appends DefParam
        /// entries here, so merging a second payload into the same instance adds to the existing
        /// entries.
        /// </summary>
        private readonly List<SCGetLegionFightPointDefsBack.DefParam> _Def = new List<SCGetLegionFightPointDefsBack.DefParam>();
		private byte[] _OwnerName;
		private byte[] _OccuptName;
		/// <summary>
		/// Score goes out as a plain varint, so 300, for example, takes two bytes.
		/// </summary>
		private uint _Score;
		private global::ProtoBuf.IExtension extensionObject;

        public SCGetLegionFightPointDefsBack() { }

		[global::ProtoBuf.ProtoMember(1, Name="Def", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<SCGetLegionFightPointDefsBack.DefParam> Def
		{
            get { return _Def; }
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="OwnerName", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public byte[] OwnerName
		{
			get { return this._OwnerName; }
			set { this._OwnerName = value; }
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="OccuptName", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public byte[] OccuptName
		{
			get { return this._OccuptName; }
			set { this._OccuptName = value; }
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="Score", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public uint Score
		{
			get { return this._Score; }
			set { this._Score = value; }
		}

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }


		[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="TroopParam")]
		public class TroopParam : global::ProtoBuf.IExtensible
		{
			
			
			/// <summary>
			/// Pos, ID and Count are plain uint varints; a zero in any of them is still written.
			/// </summary>
			private uint _Pos;
			private uint _ID;
			private uint _Count;
			private global::ProtoBuf.IExtension extensionObject;

            public TroopParam() { }

			[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="Pos", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
			public uint Pos
			{
				get { return this._Pos; }
				set { this._Pos = value; }
			}

			[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="ID", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
			public uint ID
			{
				get { return this._ID; }
				set { this._ID = value; }
			}

			[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="Count", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
			public uint Count
			{
				get { return this._Count; }
				set { this._Count = value; }
			}

            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		
		}
		
			
		[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="DefParam")]
		public class DefParam : global::ProtoBuf.IExtensible
		{
			/// <summary>
			/// Troops is declared first among the fields but carries tag 3. protobuf-net writes
			/// members in tag order, so it comes out between LegionName and Head.
			/// </summary>
			private readonly List<SCGetLegionFightPointDefsBack.TroopParam> _Troops = new List<SCGetLegionFightPointDefsBack.TroopParam>();
			private byte[] _Name;
			private byte[] _LegionName;
			private uint _Head;
			/// <summary>
			/// Fight is a ulong varint, unlike the uint fields around it, so it can hold values
			/// above 4294967295.
			/// </summary>
			private ulong _Fight;
			private global::ProtoBuf.IExtension extensionObject;

            public DefParam() { }

			[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="Name", DataFormat=global::ProtoBuf.DataFormat.Default)]
			public byte[] Name
			{
				get { return this._Name; }
				set { this._Name = value; }
			}

			[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="LegionName", DataFormat=global::ProtoBuf.DataFormat.Default)]
			public byte[] LegionName
			{
				get { return this._LegionName; }
				set { this._LegionName = value; }
			}

			/// <summary>
			/// No IsRequired here: an empty Troops list writes nothing for tag 3, and decoding a
			/// DefParam without tag 3 leaves the list empty rather than null.
			/// </summary>
			[global::ProtoBuf.ProtoMember(3, Name="Troops", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public List<SCGetLegionFightPointDefsBack.TroopParam> Troops
			{
                get { return _Troops; }
			}

			[global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="Head", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
			public uint Head
			{
				get { return this._Head; }
				set { this._Head = value; }
			}

			[global::ProtoBuf.ProtoMember(5, IsRequired=true, Name="Fight", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
			public ulong Fight
			{
				get { return this._Fight; }
				set { this._Fight = value; }
			}

            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        
		}
			
	}
}
