/*
 * Declares a protobuf-net message returning a repeated list of ResultParam entries under tag 1.
 * Each ResultParam pairs a legion id and a byte-array name with an IsLine flag and a repeated list
 * of uint point ids.
 */
namespace packet
{
	using System;

	using System.Collections.Generic;

	using ProtoBuf;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SCGetLgeionFightResultBack")]
	public class SCGetLgeionFightResultBack : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Readonly and getter-only, so the list is never null and callers fill it in place.
		/// </summary>
		private readonly List<SCGetLgeionFightResultBack.ResultParam> _Result = new List<SCGetLgeionFightResultBack.ResultParam>();
		private global::ProtoBuf.IExtension extensionObject;

        public SCGetLgeionFightResultBack() { }

		[global::ProtoBuf.ProtoMember(1, Name="Result", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<SCGetLgeionFightResultBack.ResultParam> Result
		{
            get { return _Result; }
		}

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }


		[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ResultParam")]
		public class ResultParam : global::ProtoBuf.IExtensible
		{
			/// <summary>
			/// Declared first but tagged 4, so it is written after IsLine. With no IsPacked
			/// setting, each id goes out as its own tag-4 varint; ids 3 and 7, for example, become
			/// two separate key-value pairs.
			/// </summary>
			private readonly List<uint> _PointID = new List<uint>();
			private ulong _LegionID;
			private byte[] _LegionName;
			private bool _IsLine;
			private global::ProtoBuf.IExtension extensionObject;

            public ResultParam() { }

			[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="LegionID", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
			public ulong LegionID
			{
				get { return this._LegionID; }
				set { this._LegionID = value; }
			}

			[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="LegionName", DataFormat=global::ProtoBuf.DataFormat.Default)]
			public byte[] LegionName
			{
				get { return this._LegionName; }
				set { this._LegionName = value; }
			}

			[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="IsLine", DataFormat=global::ProtoBuf.DataFormat.Default)]
			public bool IsLine
			{
				get { return this._IsLine; }
				set { this._IsLine = value; }
			}

			/// <summary>
			/// Decoding appends ids in wire order, so the list keeps the sender's order and any
			/// duplicates.
			/// </summary>
			[global::ProtoBuf.ProtoMember(4, Name="PointID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public List<uint> PointID
			{
			    get { return _PointID; }
			}

            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		}
			
	}
	
}
