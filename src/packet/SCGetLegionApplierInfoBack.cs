using System;
using System.Collections.Generic;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"SCGetLegionApplierInfoBack")]
	public partial class SCGetLegionApplierInfoBack : IExtensible
	{
		private ErrorCode _Code;
		private readonly List<PBApplierInfo> _ApplierList = new List<PBApplierInfo>();
		[ProtoMember(1, IsRequired = true, Name=@"Code", DataFormat = DataFormat.TwosComplement)]
		public ErrorCode Code
		{
			get { return _Code; }
			set { _Code = value; }
		}
		[ProtoMember(2, Name=@"ApplierList", DataFormat = DataFormat.Default)]
		public List<PBApplierInfo> ApplierList
		{
			get { return _ApplierList; }
		}
		/// <summary>
		/// Only SUCCESS (0) is named by the client. EnumPassthru lets any other error number through,
		/// and the handler shows it as an error tip by that number.
		/// </summary>
		[global::System.Serializable, ProtoContract(Name=@"ErrorCode", EnumPassthru = true)]
		public enum ErrorCode
		{
			
			[ProtoEnum(Name=@"SUCCESS", Value=0)]
			SUCCESS = 0
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
