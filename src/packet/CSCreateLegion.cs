/*
 * Defines a protobuf-net message with four required fields: a ConsumeType choice, a name and a
 * manifesto as raw byte arrays, and a PBEnterType value. Callers set the properties and pass the
 * object to a protobuf-net serializer, which reads the ProtoMember tags. Unknown fields from the
 * peer are kept in the extension object.
 */
namespace packet
{
	using System;


	using ProtoBuf;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CSCreateLegion")]
	public class CSCreateLegion : global::ProtoBuf.IExtensible
	{
        private CSCreateLegion.ConsumeType _CType;
		/// <summary>
		/// Name and Manifesto are raw bytes, so the caller and the peer choose the text encoding,
		/// not this class.
		/// </summary>
		private byte[] _Name;
		private byte[] _Manifesto;
		private PBEnterType _EnterType;
		private global::ProtoBuf.IExtension extensionObject;

        public CSCreateLegion() { }

		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="CType", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public CSCreateLegion.ConsumeType CType
		{
			get { return this._CType; }
			set { this._CType = value; }
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="Name", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public byte[] Name
		{
			get { return this._Name; }
			set { this._Name = value; }
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="Manifesto", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public byte[] Manifesto
		{
			get { return this._Manifesto; }
			set { this._Manifesto = value; }
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="EnterType", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public PBEnterType EnterType
		{
			get { return this._EnterType; }
			set { this._EnterType = value; }
		}

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }


		[global::ProtoBuf.ProtoContract(Name="ConsumeType")]
		public enum ConsumeType
		{
			
			/// <summary>
			/// Zero is also the field's default, so a new instance selects ConsumeRes until CType
			/// is set.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="ConsumeRes", Value=0)]
			ConsumeRes = 0,
			
			[global::ProtoBuf.ProtoEnum(Name="ConsumeGold", Value=1)]
			ConsumeGold = 1
		}
	
	}
	
}
