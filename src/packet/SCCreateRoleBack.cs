using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"SCCreateRoleBack")]
	public partial class SCCreateRoleBack : IExtensible
	{
		private ErrorCode _Code;
		private string _Session;
		[ProtoMember(1, IsRequired = true, Name=@"Code", DataFormat = DataFormat.TwosComplement)]
		public ErrorCode Code
		{
			get { return _Code; }
			set { _Code = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"Session", DataFormat = DataFormat.Default)]
		public string Session
		{
			get { return _Session; }
			set { _Session = value; }
		}
		/// <summary>
		/// Only Success (0) is named by the client. EnumPassthru lets any other error number through,
		/// and the handler shows it as an error tip by that number.
		/// </summary>
		[global::System.Serializable, ProtoContract(Name=@"ErrorCode", EnumPassthru = true)]
		public enum ErrorCode
		{
			
			[ProtoEnum(Name=@"Success", Value=0)]
			Success = 0
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
