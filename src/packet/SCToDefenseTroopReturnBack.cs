using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"SCToDefenseTroopReturnBack")]
	public partial class SCToDefenseTroopReturnBack : IExtensible
	{
		private Operation _Code;
		[ProtoMember(1, IsRequired = true, Name=@"Code", DataFormat = DataFormat.TwosComplement)]
		public Operation Code
		{
			get { return _Code; }
			set { _Code = value; }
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
