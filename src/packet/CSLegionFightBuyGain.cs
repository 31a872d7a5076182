/*
 * Declares a protobuf-net message with one required uint, Idx, under tag 1;
 * SCGetLegionFightGainBack.GainParam and SCLegionFightBuyGainBack carry an Idx of the same type.
 */
namespace packet
{
	using System;


	using ProtoBuf;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CSLegionFightBuyGain")]
	public class CSLegionFightBuyGain : global::ProtoBuf.IExtensible
	{
		
		
		private uint _Idx;
		private global::ProtoBuf.IExtension extensionObject;

        public CSLegionFightBuyGain() { }

		/// <summary>
		/// Always written, even when 0, because IsRequired is set.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="Idx", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public uint Idx
		{
			get { return this._Idx; }
			set { this._Idx = value; }
		}

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
