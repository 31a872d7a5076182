/*
 * Declares a protobuf-net message with a required two-value ErrorCode under tag 1 and a required
 * ulong Index under tag 2; CSLegionFightChat carries an Index of the same type.
 */
namespace packet
{
	using System;


	using ProtoBuf;

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "SCLegionFightChatBack")]
	public class SCLegionFightChatBack : global::ProtoBuf.IExtensible
	{
		
		
		/// <summary>
		/// Zero is Success, so the default reads as success until Code is set.
		/// </summary>
		private SCLegionFightChatBack.ErrorCode _Code;
		private ulong _Index;
		private global::ProtoBuf.IExtension extensionObject;

        public SCLegionFightChatBack() { }

		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="Code", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public SCLegionFightChatBack.ErrorCode Code
		{
			get { return this._Code; }
			set { this._Code = value; }
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="Index", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong Index
		{
			get { return this._Index; }
			set { this._Index = value; }
		}

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }


		/// <summary>
		/// Only 0 and 1 have names here, and their ProtoEnum values fix the numbers sent on the
		/// wire.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name="ErrorCode")]
		public enum ErrorCode
		{
			
			[global::ProtoBuf.ProtoEnum(Name="Success", Value=0)]
			Success = 0,
			
			[global::ProtoBuf.ProtoEnum(Name="Invalid", Value=1)]
			Invalid = 1
		}
	
	}
	
}
