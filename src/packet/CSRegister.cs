/*
 * Carries a new account name and a password as two required strings, in tags 1 and 2.
 */
using System;
using ProtoBuf;
namespace packet
{
	[Serializable, ProtoContract(Name=@"CSRegister")]
	public partial class CSRegister : IExtensible
	{
		private string _Account;
		private string _Password;
		/// <summary>
		/// Both strings are written as length-prefixed UTF-8 exactly as assigned; nothing in this
		/// class transforms them.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"Account", DataFormat = DataFormat.Default)]
		public string Account
		{
			get { return _Account; }
			set { _Account = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"Password", DataFormat = DataFormat.Default)]
		public string Password
		{
			get { return _Password; }
			set { _Password = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
