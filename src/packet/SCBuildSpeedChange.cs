/*
 * Holds one required float, Speed, under tag 1. FixedSize writes it as four raw bytes, so every
 * value, zero included, has the same encoded size.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"SCBuildSpeedChange")]
	public partial class SCBuildSpeedChange : IExtensible
	{
		private float _Speed;
		[ProtoMember(1, IsRequired = true, Name=@"Speed", DataFormat = DataFormat.FixedSize)]
		public float Speed
		{
			get { return _Speed; }
			set { _Speed = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
