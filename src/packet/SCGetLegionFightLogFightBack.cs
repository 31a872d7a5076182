using System;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// Reply to CSGetLegionFightLogFight: the battle of one legion fight log.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCGetLegionFightLogFightBack")]
	public partial class SCGetLegionFightLogFightBack : IExtensible
	{
		private ErrorCode _Code;
		private ulong _Index;
		private SCBattleReport _Report;
		[ProtoMember(1, IsRequired = true, Name=@"Code", DataFormat = DataFormat.TwosComplement)]
		public ErrorCode Code
		{
			get { return _Code; }
			set { _Code = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"Index", DataFormat = DataFormat.TwosComplement)]
		public ulong Index
		{
			get { return _Index; }
			set { _Index = value; }
		}
		[ProtoMember(3, IsRequired = true, Name=@"Report", DataFormat = DataFormat.Default)]
		public SCBattleReport Report
		{
			get { return _Report; }
			set { _Report = value; }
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
