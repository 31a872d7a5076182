/*
 * Declares a one-field protobuf-net message whose only content is a required unsigned Index under
 * tag 1, plus an extension buffer that keeps unrecognized fields.
 */
using System;
using ProtoBuf;

namespace packet
{
	[Serializable, ProtoContract(Name="SCActionEnd")]
	public class SCActionEnd : IExtensible
	{
		private uint _Index;

		private IExtension extensionObject;
		
		[ProtoMember(1, IsRequired=true, DataFormat=DataFormat.TwosComplement, Name="Index")]
		public uint Index
		{
			get
			{
				return this._Index;
			}
			set
			{
				this._Index = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
