/*
 * Declares a protobuf-net message holding one required uint, ActIdx, under tag 1;
 * SCLegionFightActBackBack carries an ActIdx of the same type under tag 2.
 */
namespace packet
{
	using System;


	using ProtoBuf;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CSLegionFightActBack")]
	public class CSLegionFightActBack : global::ProtoBuf.IExtensible
	{
		
		
		private uint _ActIdx;
		private global::ProtoBuf.IExtension extensionObject;

        public CSLegionFightActBack() { }

		/// <summary>
		/// Encoded as a plain varint, so small indices take one byte; 0 is still written because
		/// the field is required.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="ActIdx", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public uint ActIdx
		{
			get { return this._ActIdx; }
			set { this._ActIdx = value; }
		}

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  
	}
	
}
