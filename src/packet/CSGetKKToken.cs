/*
 * Holds one required string, DpID, as length-delimited field 1; protobuf-net writes it as UTF-8
 * bytes after a varint length prefix.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSGetKKToken")]
	public partial class CSGetKKToken : IExtensible
	{
		private string _DpID;
		[ProtoMember(1, IsRequired = true, Name=@"DpID", DataFormat = DataFormat.Default)]
		public string DpID
		{
			get { return _DpID; }
			set { _DpID = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
