/*
 * Requests a move to map point X, Y and states whether the cost is paid with an item or with gold.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSPointMove")]
	public partial class CSPointMove : IExtensible
	{
		/// <summary>
		/// The coordinates are required plain varints, so they are always sent.
		/// </summary>
		private uint _X;
		private uint _Y;
		private CostType _Cost;
		[ProtoMember(1, IsRequired = true, Name=@"X", DataFormat = DataFormat.TwosComplement)]
		public uint X
		{
			get { return _X; }
			set { _X = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"Y", DataFormat = DataFormat.TwosComplement)]
		public uint Y
		{
			get { return _Y; }
			set { _Y = value; }
		}
		/// <summary>
		/// Cost is required, and an unset instance holds CostItem, the 0 value, so a message whose
		/// Cost was never set still sends a defined choice.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name=@"Cost", DataFormat = DataFormat.TwosComplement)]
		public CostType Cost
		{
			get { return _Cost; }
			set { _Cost = value; }
		}
		[global::System.Serializable, ProtoContract(Name=@"CostType")]
		public enum CostType
		{
			
			[ProtoEnum(Name=@"CostItem", Value=0)]
			CostItem = 0,
			
			[ProtoEnum(Name=@"CostGold", Value=1)]
			CostGold = 1
		}
			
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
