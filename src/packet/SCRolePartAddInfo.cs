using System;
using System.Collections.Generic;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// Login snapshot of the part bonuses per tank type.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCRolePartAddInfo")]
	public partial class SCRolePartAddInfo : IExtensible
	{
		private readonly List<SCPartAddChange> _Adds = new List<SCPartAddChange>();
		/// <summary>The attribute bonuses of each tank type, as SCPartAddChange carries one.</summary>
		[ProtoMember(1, Name=@"Adds", DataFormat = DataFormat.Default)]
		public List<SCPartAddChange> Adds
		{
			get { return _Adds; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
