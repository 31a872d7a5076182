using System;
using System.Collections.Generic;
using ProtoBuf;
namespace packet
{
	/// <summary>
	/// The garrison troops on their way to this base, sent at login.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCLegionDefTimersInfo")]
	public partial class SCLegionDefTimersInfo : IExtensible
	{
		private readonly List<SCBeDefenseBegin> _Info = new List<SCBeDefenseBegin>();
		[ProtoMember(1, Name=@"Info", DataFormat = DataFormat.Default)]
		public List<SCBeDefenseBegin> Info
		{
			get { return _Info; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
