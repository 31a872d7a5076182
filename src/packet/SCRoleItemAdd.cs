using System;
using System.Collections.Generic;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// Items added to the bag.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCRoleItemAdd")]
	public partial class SCRoleItemAdd : IExtensible
	{
		private readonly List<SCRoleItemInfo.Item> _Items = new List<SCRoleItemInfo.Item>();
		/// <summary>Bag entries, as the login snapshot SCRoleItemInfo carries them.</summary>
		[ProtoMember(1, Name=@"Items", DataFormat = DataFormat.Default)]
		public List<SCRoleItemInfo.Item> Items
		{
			get { return _Items; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
