/*
 * Protobuf-net message whose one required field, Op, is the nested OpType enum, written as a
 * varint in field 1.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSBossFight")]
	public partial class CSBossFight : IExtensible
	{
		/// <summary>
		/// Starts as Common, the 0 value, so an Op that is never set is sent as Common; IsRequired
		/// makes it written anyway.
		/// </summary>
		private OpType _Op;
		[ProtoMember(1, IsRequired = true, Name=@"Op", DataFormat = DataFormat.TwosComplement)]
		public OpType Op
		{
			get { return _Op; }
			set { _Op = value; }
		}
		/// <summary>
		/// Cast from Data.BossWarChallengeType: a normal challenge or one that skips the cooldown.
		/// </summary>
		[global::System.Serializable, ProtoContract(Name=@"OpType")]
		public enum OpType
		{
			
			[ProtoEnum(Name=@"Common", Value=0)]
			Common = 0,
			
			[ProtoEnum(Name=@"Quick", Value=1)]
			Quick = 1
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
