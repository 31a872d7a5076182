/*
 * Declares a protobuf-net message whose only content is a required uint ID, written as a varint
 * under tag 1.
 */
namespace packet
{
	using System;


	using ProtoBuf;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CSGetLegionFightPointDefs")]
	public class CSGetLegionFightPointDefs : global::ProtoBuf.IExtensible
	{
		
		
		private uint _ID;
		private global::ProtoBuf.IExtension extensionObject;

        public CSGetLegionFightPointDefs() { }

		/// <summary>
		/// IsRequired makes protobuf-net write the tag even when ID is 0, so a zero ID still
		/// appears on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="ID", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public uint ID
		{
			get { return this._ID; }
			set { this._ID = value; }
		}

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
