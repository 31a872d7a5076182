/*
 * Replies with the role's own Rank and a repeated list of RankParam rows under tag 2. The list is
 * created with the object and exposed through a getter only, so protobuf-net appends decoded rows
 * to it and it is never null. An empty ranking goes out with no tag-2 entries at all. Rows keep
 * their wire order in the list.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// Reply to CSGetBossHurtList: the role's own rank and the ranking.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCGetBossHurtListBack")]
	public partial class SCGetBossHurtListBack : IExtensible
	{
		/// <summary>
		/// This outer Rank is separate from the Rank in each row, and nothing in this class checks
		/// that they agree.
		/// </summary>
		private uint _Rank;
		private readonly List<RankParam> _List = new List<RankParam>();
		[ProtoMember(1, IsRequired = true, Name=@"Rank", DataFormat = DataFormat.TwosComplement)]
		public uint Rank
		{
			get { return _Rank; }
			set { _Rank = value; }
		}
		[ProtoMember(2, Name=@"List", DataFormat = DataFormat.Default)]
		public List<RankParam> List
		{
			get { return _List; }
		}
		/// <summary>
		/// One row of the boss damage ranking.
		/// </summary>
		[global::System.Serializable, ProtoContract(Name=@"RankParam")]
		public partial class RankParam : IExtensible
		{
			private uint _Rank;
			/// <summary>
			/// Name and Legion are raw length-delimited bytes, and decoding them to text is left to
			/// the reader.
			/// </summary>
			private byte[] _Name;
			private byte[] _Legion;
			private uint _AtkCnt;
			/// <summary>
			/// TotalHurt is a ulong varint, so a large total can take up to ten bytes; AtkCnt stays
			/// a 32-bit uint.
			/// </summary>
			private ulong _TotalHurt;
			[ProtoMember(1, IsRequired = true, Name=@"Rank", DataFormat = DataFormat.TwosComplement)]
			public uint Rank
			{
				get { return _Rank; }
				set { _Rank = value; }
			}
			[ProtoMember(2, IsRequired = true, Name=@"Name", DataFormat = DataFormat.Default)]
			public byte[] Name
			{
				get { return _Name; }
				set { _Name = value; }
			}
			[ProtoMember(3, IsRequired = true, Name=@"Legion", DataFormat = DataFormat.Default)]
			public byte[] Legion
			{
				get { return _Legion; }
				set { _Legion = value; }
			}
			[ProtoMember(4, IsRequired = true, Name=@"AtkCnt", DataFormat = DataFormat.TwosComplement)]
			public uint AtkCnt
			{
				get { return _AtkCnt; }
				set { _AtkCnt = value; }
			}
			[ProtoMember(5, IsRequired = true, Name=@"TotalHurt", DataFormat = DataFormat.TwosComplement)]
			public ulong TotalHurt
			{
				get { return _TotalHurt; }
				set { _TotalHurt = value; }
			}
			private IExtension extensionObject;

			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
		/// <summary>
		/// Keeps undeclared tags of the outer message, separately from the extension objects of the
		/// rows.
		/// </summary>
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
