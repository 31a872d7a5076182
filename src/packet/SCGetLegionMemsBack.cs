using System;
using System.Collections.Generic;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// Reply to CSGetLegionMems: the position names and the members.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCGetLegionMemsBack")]
	public partial class SCGetLegionMemsBack : IExtensible
	{
		private ErrorCode _Code;
		private readonly List<byte[]> _PostFlag = new List<byte[]>();
		private readonly List<PBMemberInfo> _MemList = new List<PBMemberInfo>();
		[ProtoMember(1, IsRequired = true, Name=@"Code", DataFormat = DataFormat.TwosComplement)]
		public ErrorCode Code
		{
			get { return _Code; }
			set { _Code = value; }
		}
		[ProtoMember(2, Name=@"PostFlag", DataFormat = DataFormat.Default)]
		public List<byte[]> PostFlag
		{
			get { return _PostFlag; }
		}
		[ProtoMember(3, Name=@"MemList", DataFormat = DataFormat.Default)]
		public List<PBMemberInfo> MemList
		{
			get { return _MemList; }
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
