/*
 * Declares a protobuf-net message with a required ErrorCode under tag 1 and a required uint ActIdx
 * under tag 2, plus a nested ErrorCode enum with three wire values.
 */
namespace packet
{
	using System;


	using ProtoBuf;

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "SCLegionFightActBackBack")]
	public class SCLegionFightActBackBack : global::ProtoBuf.IExtensible
	{
		
		
		/// <summary>
		/// The default value 0 maps to Success, so an instance whose Code is never set reads as
		/// Success.
		/// </summary>
		private SCLegionFightActBackBack.ErrorCode _Code;
		private uint _ActIdx;
		private global::ProtoBuf.IExtension extensionObject;

        public SCLegionFightActBackBack() { }

		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="Code", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public SCLegionFightActBackBack.ErrorCode Code
		{
			get { return this._Code; }
			set { this._Code = value; }
		}

		/// <summary>
		/// Written even when 0, because the field is required.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="ActIdx", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public uint ActIdx
		{
			get { return this._ActIdx; }
			set { this._ActIdx = value; }
		}

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }


		/// <summary>
		/// Wire numbers come from the ProtoEnum values, which equal the C# values here; both sides
		/// must agree on them to decode the code.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name="ErrorCode")]
		public enum ErrorCode
		{
			
			[global::ProtoBuf.ProtoEnum(Name="Success", Value=0)]
			Success = 0,
			
			[global::ProtoBuf.ProtoEnum(Name="NotFount", Value=1)]
			NotFount = 1,
			
			[global::ProtoBuf.ProtoEnum(Name="StateErr", Value=2)]
			StateErr = 2
		}
	
	}
	
}
