/*
 * Defines a protobuf-net message holding a repeated list of RankInfo entries, each a sub-message
 * with a Name and a LegionName as raw bytes and an unsigned Lvl. Entries are written under tag 1
 * in list order and come back in the order received.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace packet
{
	[Serializable, ProtoContract(Name="SCGetLevelListBack")]
	public class SCGetLevelListBack : IExtensible
	{
		private IExtension extensionObject;
		
		/// <summary>
		/// Getter-only and created with the instance, so decoded entries are appended to it;
		/// decoding a second time into the same instance keeps the earlier entries.
		/// </summary>
		private readonly List<RankInfo> _List = new List<RankInfo>();
		
		[ProtoMember(1, DataFormat=DataFormat.Default, Name="List")]
		public List<RankInfo> List
		{
			get
			{
				return this._List;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		[Serializable, ProtoContract(Name="RankInfo")]
		public class RankInfo : IExtensible
		{
			/// <summary>
			/// Byte arrays carry the text undecoded; both Name and LegionName stay null in a new
			/// RankInfo until assigned or read.
			/// </summary>
			private byte[] _Name;
			
			private uint _Lvl;
			
			private byte[] _LegionName;
			
			private IExtension extensionObject;
			
			[ProtoMember(1, IsRequired=true, DataFormat=DataFormat.Default, Name="Name")]
			public byte[] Name
			{
				get
				{
					return this._Name;
				}
				set
				{
					this._Name = value;
				}
			}
			
			[ProtoMember(2, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="Lvl")]
			public uint Lvl
			{
				get
				{
					return this._Lvl;
				}
				set
				{
					this._Lvl = value;
				}
			}
			
			[ProtoMember(3, IsRequired=true, DataFormat=DataFormat.Default, Name="LegionName")]
			public byte[] LegionName
			{
				get
				{
					return this._LegionName;
				}
				set
				{
					this._LegionName = value;
				}
			}

			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{
				return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
			}
		}
	}
}
