/*
 * Requests a refit of one part, chosen by its unsigned UID, with a required IsProtect flag.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSRefitPart")]
	public partial class CSRefitPart : IExtensible
	{
		private uint _UID;
		private bool _IsProtect;
		[ProtoMember(1, IsRequired = true, Name=@"UID", DataFormat = DataFormat.TwosComplement)]
		public uint UID
		{
			get { return _UID; }
			set { _UID = value; }
		}
		/// <summary>
		/// The bool is written as a varint 0 or 1 and always sent, so false is explicit on the
		/// wire.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name=@"IsProtect", DataFormat = DataFormat.Default)]
		public bool IsProtect
		{
			get { return _IsProtect; }
			set { _IsProtect = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
