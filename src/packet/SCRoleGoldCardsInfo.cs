/*
 * Carries a list of nested Card messages for protobuf-net, each holding an unsigned index, a
 * signed day count and a reward flag. Deserialization fills the Cards list in place, and it is
 * never null.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// Login snapshot of the gold cards.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCRoleGoldCardsInfo")]
	public partial class SCRoleGoldCardsInfo : IExtensible
	{
		private readonly List<Card> _Cards = new List<Card>();
		[ProtoMember(1, Name=@"Cards", DataFormat = DataFormat.Default)]
		public List<Card> Cards
		{
			get { return _Cards; }
		}
		[global::System.Serializable, ProtoContract(Name=@"Card")]
		public partial class Card : IExtensible
		{
			private uint _Idx;
			/// <summary>
			/// Days is a signed int sent as a varint: a negative count is sign-extended to ten
			/// bytes, while 30 fits in one.
			/// </summary>
			private int _Days;
			/// <summary>
			/// CanReward travels as a varint 0 or 1 and, as a required field, is sent even when
			/// false.
			/// </summary>
			private bool _CanReward;
			[ProtoMember(1, IsRequired = true, Name=@"Idx", DataFormat = DataFormat.TwosComplement)]
			public uint Idx
			{
				get { return _Idx; }
				set { _Idx = value; }
			}
			[ProtoMember(2, IsRequired = true, Name=@"Days", DataFormat = DataFormat.TwosComplement)]
			public int Days
			{
				get { return _Days; }
				set { _Days = value; }
			}
			[ProtoMember(3, IsRequired = true, Name=@"CanReward", DataFormat = DataFormat.Default)]
			public bool CanReward
			{
				get { return _CanReward; }
				set { _CanReward = value; }
			}
			private IExtension extensionObject;

			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
