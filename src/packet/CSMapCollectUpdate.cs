/*
 * Batches changes to map entries as a repeated list of ModifyInfo items, each carrying an action,
 * a position, remarks and a label. Each item states through ModifyType whether it is an update or
 * a deletion. An empty list writes no bytes at all for tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSMapCollectUpdate")]
	public partial class CSMapCollectUpdate : IExtensible
	{
		/// <summary>
		/// The list is readonly and created here, so it is never null; deserializing appends items
		/// to it rather than replacing it.
		/// </summary>
		private readonly List<ModifyInfo> _List = new List<ModifyInfo>();
		/// <summary>
		/// Each item is written as its own length-prefixed tag-1 entry, in list order.
		/// </summary>
		[ProtoMember(1, Name=@"List", DataFormat = DataFormat.Default)] 
		public List<ModifyInfo> List
		{
			get { return _List; }
		}
		[global::System.Serializable, ProtoContract(Name=@"ModifyInfo")]
		public partial class ModifyInfo : IExtensible
		{
			private ModifyType _Type;
			private uint _X;
			private uint _Y;
			private byte[] _Remarks;
			private uint _Label;
			/// <summary>
			/// Type is a required enum written as its numeric value; a new item holds Update
			/// because that member is 0.
			/// </summary>
			[ProtoMember(1, IsRequired = true, Name=@"Type", DataFormat = DataFormat.TwosComplement)]
			public ModifyType Type
			{
				get { return _Type; }
				set { _Type = value; }
			}
			[ProtoMember(2, IsRequired = true, Name=@"X", DataFormat = DataFormat.TwosComplement)]
			public uint X
			{
				get { return _X; }
				set { _X = value; }
			}
			[ProtoMember(3, IsRequired = true, Name=@"Y", DataFormat = DataFormat.TwosComplement)]
			public uint Y
			{
				get { return _Y; }
				set { _Y = value; }
			}
			[ProtoMember(4, IsRequired = true, Name=@"Remarks", DataFormat = DataFormat.Default)]
			public byte[] Remarks
			{
				get { return _Remarks; }
				set { _Remarks = value; }
			}
			[ProtoMember(5, IsRequired = true, Name=@"Label", DataFormat = DataFormat.TwosComplement)]
			public uint Label
			{
				get { return _Label; }
				set { _Label = value; }
			}
			private IExtension extensionObject;

			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
		
		/// <summary>
		/// Del and Update share one item shape, so a deletion still carries its required position,
		/// remarks and label fields.
		/// </summary>
		[global::System.Serializable, ProtoContract(Name=@"ModifyType")]
		public enum ModifyType
		{
			
			[ProtoEnum(Name=@"Update", Value=0)]
			Update = 0,
			
			[ProtoEnum(Name=@"Del", Value=1)]
			Del = 1
		}
			
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
