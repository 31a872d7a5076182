using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"SCScieneUpQuickenBack")]
	public partial class SCScieneUpQuickenBack : IExtensible
	{
		private Operation _Code;
		private uint _ID;
		[ProtoMember(1, IsRequired = true, Name=@"Code", DataFormat = DataFormat.TwosComplement)]
		public Operation Code
		{
			get { return _Code; }
			set { _Code = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
		public uint ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		/// <summary>
		/// Only OPERATION_SUCCESS (0) is named by the client. EnumPassthru lets any other error number through,
		/// and the handler shows it as an error tip by that number.
		/// </summary>
		[global::System.Serializable, ProtoContract(Name=@"Operation", EnumPassthru = true)]
		public enum Operation
		{
			
			[ProtoEnum(Name=@"OPERATION_SUCCESS", Value=0)]
			OPERATION_SUCCESS = 0
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
