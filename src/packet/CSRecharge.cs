/*
 * Defines a protobuf-net message with a required unsigned Idx under tag 1 and two optional strings
 * under tags 2 and 3. Fields the contract does not know are kept in the extension object, so they
 * survive being read and written back.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace packet
{
	[Serializable, ProtoContract(Name="CSRecharge")]
	public class CSRecharge : IExtensible
	{
		private uint _Idx;
		
		/// <summary>
		/// Starts as empty rather than null to agree with DefaultValue(""), so an unset value is
		/// left off the wire and a missing tag reads back as empty.
		/// </summary>
		private string _ChannelId = string.Empty;
		
		private string _PlayerId = string.Empty;

		private IExtension extensionObject;
		
		[ProtoMember(1, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="Idx")]
		public uint Idx
		{
			get
			{
				return this._Idx;
			}
			set
			{
				this._Idx = value;
			}
		}
		
		[DefaultValue("")]
		[ProtoMember(2, IsRequired=false, DataFormat=DataFormat.Default, Name="ChannelId")]
		public string ChannelId
		{
			get
			{
				return this._ChannelId;
			}
			set
			{
				this._ChannelId = value;
			}
		}
		
		[ProtoMember(3, IsRequired=false, DataFormat=DataFormat.Default, Name="PlayerId")]
		[DefaultValue("")]
		public string PlayerId
		{
			get
			{
				return this._PlayerId;
			}
			set
			{
				this._PlayerId = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
