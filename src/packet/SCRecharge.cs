/*
 * Defines a protobuf-net message of four optional fields, three strings and a signed Code, each
 * with a DefaultValue that decides whether it is written.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace packet
{
	[Serializable, ProtoContract(Name="SCRecharge")]
	public class SCRecharge : IExtensible
	{
		/// <summary>
		/// Initialized to empty to agree with DefaultValue(""), so unset strings are omitted when
		/// serializing and absent ones decode as empty rather than null.
		/// </summary>
		private string _ChannelId = string.Empty;
		
		/// <summary>
		/// Optional with DefaultValue 0, so a Code of 0 is left off the wire and a missing tag 2
		/// reads back as 0; a negative Code is written as a ten-byte varint.
		/// </summary>
		private int _Code;
		
		private string _OrderId = string.Empty;
		
		/// <summary>
		/// Held as a string rather than a number or time type, so any parsing of its contents is
		/// left to the reader.
		/// </summary>
		private string _SubmitTime = string.Empty;

		private IExtension extensionObject;
		
		[DefaultValue("")]
		[ProtoMember(1, IsRequired=false, DataFormat=DataFormat.Default, Name="ChannelId")]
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
		
		[DefaultValue(0)]
		[ProtoMember(2, IsRequired=false, DataFormat=DataFormat.TwosComplement, Name="Code")]
		public int Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				this._Code = value;
			}
		}
		
		[DefaultValue("")]
		[ProtoMember(3, IsRequired=false, DataFormat=DataFormat.Default, Name="OrderId")]
		public string OrderId
		{
			get
			{
				return this._OrderId;
			}
			set
			{
				this._OrderId = value;
			}
		}
		
		[DefaultValue("")]
		[ProtoMember(4, IsRequired=false, DataFormat=DataFormat.Default, Name="SubmitTime")]
		public string SubmitTime
		{
			get
			{
				return this._SubmitTime;
			}
			set
			{
				this._SubmitTime = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
