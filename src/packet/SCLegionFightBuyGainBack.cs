/*
 * Declares a protobuf-net message with a required ErrorCode, then required uints Idx and Lvl under
 * tags 2 and 3. Its Idx and Lvl pair has the same types as SCGetLegionFightGainBack.GainParam.
 */
namespace packet
{
	using System;


	using ProtoBuf;

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "SCLegionFightBuyGainBack")]
	public class SCLegionFightBuyGainBack : global::ProtoBuf.IExtensible
	{
		
		
		/// <summary>
		/// Defaults to 0, which is Success, so a fresh instance reports success until Code is set.
		/// </summary>
		private SCLegionFightBuyGainBack.ErrorCode _Code;
		private uint _Idx;
		private uint _Lvl;
		private global::ProtoBuf.IExtension extensionObject;

        public SCLegionFightBuyGainBack() { }

		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="Code", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public SCLegionFightBuyGainBack.ErrorCode Code
		{
			get { return this._Code; }
			set { this._Code = value; }
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="Idx", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public uint Idx
		{
			get { return this._Idx; }
			set { this._Idx = value; }
		}

		/// <summary>
		/// Lvl is written even when 0, because it is required.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="Lvl", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public uint Lvl
		{
			get { return this._Lvl; }
			set { this._Lvl = value; }
		}

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }


		/// <summary>
		/// Five codes, numbered 0 to 4; a number outside that range has no named member in this
		/// enum.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name="ErrorCode")]
		public enum ErrorCode
		{
			
			[global::ProtoBuf.ProtoEnum(Name="Success", Value=0)]
			Success = 0,
			
			[global::ProtoBuf.ProtoEnum(Name="DataErr", Value=1)]
			DataErr = 1,
			
			[global::ProtoBuf.ProtoEnum(Name="FullLvl", Value=2)]
			FullLvl = 2,
			
			[global::ProtoBuf.ProtoEnum(Name="StateErr", Value=3)]
			StateErr = 3,
			
			[global::ProtoBuf.ProtoEnum(Name="GoldErr", Value=4)]
			GoldErr = 4
		}
	
	}
	
}
