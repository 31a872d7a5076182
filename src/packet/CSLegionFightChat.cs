/*
 * Declares a protobuf-net message with a required Channel value under tag 1 and a required ulong
 * Index under tag 2, plus a nested Channel enum whose wire numbers are 1 and 2.
 */
namespace packet
{
	using System;


	using ProtoBuf;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CSLegionFightChat")]
	public class CSLegionFightChat : global::ProtoBuf.IExtensible
	{
		
		
		/// <summary>
		/// A new instance holds (Channel)0, which matches no member, so ToChannel must be set
		/// before the message is used.
		/// </summary>
		private CSLegionFightChat.Channel _ToChannel;
		private ulong _Index;
		private global::ProtoBuf.IExtension extensionObject;

        public CSLegionFightChat() { }

		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="ToChannel", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public CSLegionFightChat.Channel ToChannel
		{
			get { return this._ToChannel; }
			set { this._ToChannel = value; }
		}

		/// <summary>
		/// A ulong varint takes up to ten bytes for large values but only one for values below 128.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="Index", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong Index
		{
			get { return this._Index; }
			set { this._Index = value; }
		}

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }


		[global::ProtoBuf.ProtoContract(Name="Channel")]
		public enum Channel
		{
			
			[global::ProtoBuf.ProtoEnum(Name="World", Value=1)]
			World = 1,
			
			[global::ProtoBuf.ProtoEnum(Name="Army", Value=2)]
			Army = 2
		}
	
	}
	
}
