/*
 * Declares a protobuf-net message returning a repeated list of Log entries, each a nested
 * submessage under tag 1. A Log holds an index, two byte-array names, an EventType, a time string,
 * three flags and a point id, all marked required. The nested EventType enum maps Attack to 0 and
 * Defense to 1, so an unset EType reads as Attack.
 */
namespace packet
{
	using System;

	using System.Collections.Generic;

	using ProtoBuf;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SCGetLegionFightLogsBack")]
	public class SCGetLegionFightLogsBack : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Readonly and exposed without a setter, so the list exists from construction and is never
		/// null; decoding appends to it.
		/// </summary>
		private readonly List<SCGetLegionFightLogsBack.Log> _Logs = new List<SCGetLegionFightLogsBack.Log>();
		private global::ProtoBuf.IExtension extensionObject;

        public SCGetLegionFightLogsBack() { }

		[global::ProtoBuf.ProtoMember(1, Name="Logs", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<SCGetLegionFightLogsBack.Log> Logs
		{
            get { return _Logs; }
		}

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }


		[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Log")]
		public class Log : global::ProtoBuf.IExtensible
		{
			private ulong _Idx;
			private byte[] _OpperName;
			private byte[] _OpeeLegionName;
			private SCGetLegionFightLogsBack.EventType _EType;
			/// <summary>
			/// Time travels as a protobuf string, which is UTF-8 on the wire; its format is
			/// whatever the sender puts in it.
			/// </summary>
			private string _Time;
			private bool _IsWin;
			private bool _IsOccupation;
			private bool _IsFight;
			private uint _PointID;
			private global::ProtoBuf.IExtension extensionObject;

            public Log() { }

			[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="Idx", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
			public ulong Idx
			{
				get { return this._Idx; }
				set { this._Idx = value; }
			}

			/// <summary>
			/// The name fields are raw bytes rather than strings, so turning them into text is left
			/// to the reader.
			/// </summary>
			[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="OpperName", DataFormat=global::ProtoBuf.DataFormat.Default)]
			public byte[] OpperName
			{
				get { return this._OpperName; }
				set { this._OpperName = value; }
			}

			/// <summary>
			/// Encoded under tag 32, so its key is (32 &lt;&lt; 3) | 2 = 258, a two-byte varint.
			/// The peer's schema must use the same number, or the value ends up in the extension
			/// object as an unknown field.
			/// </summary>
			[global::ProtoBuf.ProtoMember(32, IsRequired=true, Name="OpeeLegionName", DataFormat=global::ProtoBuf.DataFormat.Default)]
			public byte[] OpeeLegionName
			{
				get { return this._OpeeLegionName; }
				set { this._OpeeLegionName = value; }
			}

			[global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="EType", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
			public SCGetLegionFightLogsBack.EventType EType
			{
				get { return this._EType; }
				set { this._EType = value; }
			}

			[global::ProtoBuf.ProtoMember(5, IsRequired=true, Name="Time", DataFormat=global::ProtoBuf.DataFormat.Default)]
			public string Time
			{
				get { return this._Time; }
				set { this._Time = value; }
			}

			/// <summary>
			/// Each of the three bools is written as a varint 0 or 1; because IsRequired is set,
			/// false is sent as well rather than left out.
			/// </summary>
			[global::ProtoBuf.ProtoMember(6, IsRequired=true, Name="IsWin", DataFormat=global::ProtoBuf.DataFormat.Default)]
			public bool IsWin
			{
				get { return this._IsWin; }
				set { this._IsWin = value; }
			}

			[global::ProtoBuf.ProtoMember(7, IsRequired=true, Name="IsOccupation", DataFormat=global::ProtoBuf.DataFormat.Default)]
			public bool IsOccupation
			{
				get { return this._IsOccupation; }
				set { this._IsOccupation = value; }
			}

			[global::ProtoBuf.ProtoMember(8, IsRequired=true, Name="IsFight", DataFormat=global::ProtoBuf.DataFormat.Default)]
			public bool IsFight
			{
				get { return this._IsFight; }
				set { this._IsFight = value; }
			}

			[global::ProtoBuf.ProtoMember(9, IsRequired=true, Name="PointID", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
			public uint PointID
			{
				get { return this._PointID; }
				set { this._PointID = value; }
			}

            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		}
		[global::ProtoBuf.ProtoContract(Name="EventType")]
		public enum EventType
		{
			
			[global::ProtoBuf.ProtoEnum(Name="Attack", Value=0)]
			Attack = 0,
			
			[global::ProtoBuf.ProtoEnum(Name="Defense", Value=1)]
			Defense = 1
		}
			
	}
	
}
