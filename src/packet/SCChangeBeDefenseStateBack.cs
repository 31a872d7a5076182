using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"SCChangeBeDefenseStateBack")]
	public partial class SCChangeBeDefenseStateBack : IExtensible
	{
		private ErrorCode _Code;
		private byte[] _Key;
		private PBDefenseState _State;
		[ProtoMember(1, IsRequired = true, Name=@"Code", DataFormat = DataFormat.TwosComplement)]
		public ErrorCode Code
		{
			get { return _Code; }
			set { _Code = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"Key", DataFormat = DataFormat.Default)]
		public byte[] Key
		{
			get { return _Key; }
			set { _Key = value; }
		}
		[ProtoMember(3, IsRequired = true, Name=@"State", DataFormat = DataFormat.TwosComplement)]
		public PBDefenseState State
		{
			get { return _State; }
			set { _State = value; }
		}
		/// <summary>
		/// Only NoError (0) is named by the client. EnumPassthru lets any other error number through,
		/// and the handler shows it as an error tip by that number.
		/// </summary>
		[global::System.Serializable, ProtoContract(Name=@"ErrorCode", EnumPassthru = true)]
		public enum ErrorCode
		{
			
			[ProtoEnum(Name=@"NoError", Value=0)]
			NoError = 0
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
