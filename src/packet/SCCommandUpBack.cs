using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"SCCommandUpBack")]
	public partial class SCCommandUpBack : IExtensible
	{
		private ErrorCode _Code;
		[ProtoMember(1, IsRequired = true, Name=@"Code", DataFormat = DataFormat.TwosComplement)]
		public ErrorCode Code
		{
			get { return _Code; }
			set { _Code = value; }
		}
		/// <summary>
		/// Failure (1) is the upgrade roll that failed. EnumPassthru lets the other error numbers through
		/// to the error tip.
		/// </summary>
		[global::System.Serializable, ProtoContract(Name=@"ErrorCode", EnumPassthru = true)]
		public enum ErrorCode
		{
			
			[ProtoEnum(Name=@"Success", Value=0)]
			Success = 0,
			
			[ProtoEnum(Name=@"Failure", Value=1)]
			Failure = 1
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
