/*
 * Carries a list of saved map positions as a protobuf-net message whose only field, tag 1, repeats
 * nested MapCollectInfo messages. Each entry holds X, Y and Label as unsigned varints and Remarks
 * as raw bytes, all required. The list is created once and filled by appending, so an empty list
 * writes nothing.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"SCMapCollectInfo")]
	public partial class SCMapCollectInfo : IExtensible
	{
		private readonly List<MapCollectInfo> _List = new List<MapCollectInfo>();
		[ProtoMember(1, Name=@"List", DataFormat = DataFormat.Default)]
		public List<MapCollectInfo> List
		{
			get { return _List; }
		}
		/// <summary>
		/// One saved map position.
		/// </summary>
		[global::System.Serializable, ProtoContract(Name=@"MapCollectInfo")]
		public partial class MapCollectInfo : IExtensible
		{
			private uint _X;
			private uint _Y;
			private uint _Label;
			/// <summary>
			/// Remarks is raw bytes; the serializer does not turn it into text, so that is left to
			/// the reader.
			/// </summary>
			private byte[] _Remarks;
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
			[ProtoMember(3, IsRequired = true, Name=@"Label", DataFormat = DataFormat.TwosComplement)]
			public uint Label
			{
				get { return _Label; }
				set { _Label = value; }
			}
			[ProtoMember(4, IsRequired = true, Name=@"Remarks", DataFormat = DataFormat.Default)]
			public byte[] Remarks
			{
				get { return _Remarks; }
				set { _Remarks = value; }
			}
			/// <summary>
			/// Store for the unmapped fields of one entry, made only when asked for.
			/// </summary>
			private IExtension extensionObject;

			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
